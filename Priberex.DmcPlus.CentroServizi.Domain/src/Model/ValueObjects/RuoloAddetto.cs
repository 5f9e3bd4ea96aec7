/*
 * Represents a staff member's role, coded "A" or "T". It is parsed case-insensitively and
 * displayed through a localized resource.
 */
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class RuoloAddetto : ValueObject<RuoloAddetto>
{
    public static RuoloAddetto Accettatore => new("A", "Accettatore");
    public static RuoloAddetto Tecnico => new("T", "Tecnico");
    [JsonInclude] public string Codice { get; private set; }
    [JsonInclude] public string Descrizione { get; private set; }

    [Obsolete]
    public RuoloAddetto() : this(string.Empty, string.Empty)
    {
    }

    private RuoloAddetto(string codice, string descrizione)
    {
        Codice = codice;
        Descrizione = descrizione;
    }

    /// <summary>
    /// Descrizione is the resource key. GetString returns null for a missing key, and the
    /// null-forgiving operator passes that null through instead of falling back to Descrizione.
    /// </summary>
    public override string ToString()
    {
        return Resources.RuoloAddetto.ResourceManager.GetString(Descrizione)!;
    }

    /// <summary>
    /// For example, "t" returns Tecnico. Any other code throws NotSupportedException, and null
    /// throws NullReferenceException.
    /// </summary>
    public static RuoloAddetto ParseCodice(string codice)
    {
        if (codice.Equals(Accettatore.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Accettatore;
        }

        if (codice.Equals(Tecnico.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Tecnico;
        }

        throw new NotSupportedException();
    }

    /// <summary>
    /// Selects only Codice for the base class's property comparison.
    /// </summary>
    protected override Func<System.Reflection.PropertyInfo, bool> FilterComparisonProperties()
    {
        return pi => pi.Name == nameof(Codice);
    }
}

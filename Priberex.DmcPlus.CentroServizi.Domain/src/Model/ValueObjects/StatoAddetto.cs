/*
 * Represents whether a staff member is active or inactive, coded "A" or "I". It is parsed
 * case-insensitively and shown through a resource lookup keyed by Descrizione.
 */
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class StatoAddetto : ValueObject<StatoAddetto>
{
    public static StatoAddetto Attivo => new("A", "Attivo");
    public static StatoAddetto Inattivo => new("I", "Inattivo");
    [JsonInclude] public string Codice { get; private set; }
    [JsonInclude] public string Descrizione { get; private set; }

    [Obsolete]
    public StatoAddetto() : this(string.Empty, string.Empty)
    {
    }

    private StatoAddetto(string codice, string descrizione)
    {
        Codice = codice;
        Descrizione = descrizione;
    }

    /// <summary>
    /// If Resources.StatoAddetto has no entry named after Descrizione, GetString yields null, and
    /// that null is returned as is.
    /// </summary>
    public override string ToString()
    {
        return Resources.StatoAddetto.ResourceManager.GetString(Descrizione)!;
    }

    /// <summary>
    /// For example, "i" returns Inattivo. Codes other than "A" or "I" throw NotSupportedException.
    /// </summary>
    public static StatoAddetto ParseCodice(string codice)
    {
        if (codice.Equals(Attivo.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Attivo;
        }

        if (codice.Equals(Inattivo.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Inattivo;
        }

        throw new NotSupportedException();
    }

    /// <summary>
    /// Only Codice is selected for comparison, so two instances with the same code but different
    /// labels are treated alike there.
    /// </summary>
    protected override Func<System.Reflection.PropertyInfo, bool> FilterComparisonProperties()
    {
        return pi => pi.Name == nameof(Codice);
    }
}

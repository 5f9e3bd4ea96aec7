/*
 * Represents a user profile as one of four fixed codes. It is parsed case-insensitively from text
 * and shown through a localized resource lookup, and an unrecognized code raises an exception
 * instead of falling back to a default.
 */
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class ProfiloUtente : ValueObject<ProfiloUtente>
{
    public static ProfiloUtente Amministratore => new("AMMINISTRATORE", "Amministratore");
    public static ProfiloUtente Consulente => new("CONSULENTE", "Consulente");
    public static ProfiloUtente Personale => new("PERSONALE", "Personale");
    public static ProfiloUtente Affiliato => new("AFFILIATO", "Affiliato");
    [JsonInclude] public string Codice { get; private set; }
    [JsonInclude] public string Descrizione { get; private set; }

    [Obsolete]
    public ProfiloUtente() : this(string.Empty, string.Empty)
    {
    }

    private ProfiloUtente(string codice, string descrizione)
    {
        Codice = codice;
        Descrizione = descrizione;
    }

    /// <summary>
    /// Uses Descrizione as the resource key in Resources.ProfiloUtente. GetString returns null when
    /// no entry exists, and the raw Descrizione is then shown instead.
    /// </summary>
    public override string ToString()
    {
        return Resources.ProfiloUtente.ResourceManager.GetString(Descrizione) ?? Descrizione;
    }

    /// <summary>
    /// For example, "consulente" returns Consulente. Any other string, empty included, throws
    /// NotSupportedException, and null throws NullReferenceException.
    /// </summary>
    public static ProfiloUtente ParseCodice(string codice)
    {
        if (codice.Equals(Amministratore.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Amministratore;
        }

        if (codice.Equals(Consulente.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Consulente;
        }

        if (codice.Equals(Personale.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Personale;
        }

        if (codice.Equals(Affiliato.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Affiliato;
        }

        throw new NotSupportedException();
    }

    /// <summary>
    /// Selects only Codice, leaving Descrizione out of the base class's property comparison.
    /// </summary>
    protected override Func<System.Reflection.PropertyInfo, bool> FilterComparisonProperties()
    {
        return pi => pi.Name == nameof(Codice);
    }
}

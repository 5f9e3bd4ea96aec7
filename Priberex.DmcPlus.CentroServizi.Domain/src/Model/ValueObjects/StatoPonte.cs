/*
 * Represents the active/inactive state of a ponte, coded "A" or "I". It offers strict
 * case-insensitive parsing and a resource-based label.
 */
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class StatoPonte : ValueObject<StatoPonte>
{
    public static StatoPonte Attivo => new("A", "Attivo");
    public static StatoPonte Inattivo => new("I", "Inattivo");
    [JsonInclude] public string Codice { get; private set; } = string.Empty;
    [JsonInclude] public string Descrizione { get; private set; } = string.Empty;

    /// <summary>
    /// Keeps the empty-string initializers for Codice and Descrizione.
    /// </summary>
    [Obsolete]
    public StatoPonte()
    {
    }

    private StatoPonte(string codice, string descrizione)
    {
        Codice = codice;
        Descrizione = descrizione;
    }

    public override string ToString()
    {
        // Resources.StatoPonte is keyed by Descrizione. A missing key returns null unchanged.
        return Resources.StatoPonte.ResourceManager.GetString(Descrizione)!;
    }

    /// <summary>
    /// For example, "I" or "i" returns Inattivo. An unknown code throws NotSupportedException.
    /// </summary>
    public static StatoPonte ParseCodice(string codice)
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
    /// Selects only Codice for the base class's comparison.
    /// </summary>
    protected override Func<System.Reflection.PropertyInfo, bool> FilterComparisonProperties()
    {
        return pi => pi.Name == nameof(Codice);
    }
}

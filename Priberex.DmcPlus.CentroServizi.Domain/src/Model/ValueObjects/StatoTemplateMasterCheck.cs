/*
 * Represents the active/inactive state of a check template, with the codes "A" and "I". It offers
 * case-insensitive parsing that throws on anything else, and a label from
 * Resources.StatoTemplateMasterCheck.
 */
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class StatoTemplateMasterCheck : ValueObject<StatoTemplateMasterCheck>
{
    public static StatoTemplateMasterCheck Attivo => new("A", "Attivo");
    public static StatoTemplateMasterCheck Inattivo => new("I", "Inattivo");
    [JsonInclude] public string Codice { get; private set; } = string.Empty;
    [JsonInclude] public string Descrizione { get; private set; } = string.Empty;

    /// <summary>
    /// Leaves both properties as empty strings from their initializers.
    /// </summary>
    [Obsolete]
    public StatoTemplateMasterCheck()
    {
    }

    private StatoTemplateMasterCheck(string codice, string descrizione)
    {
        Codice = codice;
        Descrizione = descrizione;
    }

    public override string ToString()
    {
        // Descrizione is the resource key. A missing entry makes this return null.
        return Resources.StatoTemplateMasterCheck.ResourceManager.GetString(Descrizione)!;
    }

    /// <summary>
    /// For example, "a" returns Attivo. Any other code throws NotSupportedException.
    /// </summary>
    public static StatoTemplateMasterCheck ParseCodice(string codice)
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

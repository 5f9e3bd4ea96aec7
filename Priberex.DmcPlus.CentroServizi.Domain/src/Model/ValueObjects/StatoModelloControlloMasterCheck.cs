/*
 * Represents the active/inactive state of a check model, using the codes "A" and "I". It offers
 * case-insensitive parsing that rejects unknown codes, and a ToString that reads the localized
 * label from Resources.StatoModelloControlloMasterCheck.
 */
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class StatoModelloControlloMasterCheck : ValueObject<StatoModelloControlloMasterCheck>
{
    public static StatoModelloControlloMasterCheck Attivo => new("A", "Attivo");
    public static StatoModelloControlloMasterCheck Inattivo => new("I", "Inattivo");
    [JsonInclude] public string Codice { get; private set; }
    [JsonInclude] public string Descrizione { get; private set; }

    [Obsolete]
    public StatoModelloControlloMasterCheck() : this(string.Empty, string.Empty)
    {
    }

    private StatoModelloControlloMasterCheck(string codice, string descrizione)
    {
        Codice = codice;
        Descrizione = descrizione;
    }

    /// <summary>
    /// Looks up Descrizione as a key. A missing key produces null, which the null-forgiving
    /// operator does not replace.
    /// </summary>
    public override string ToString()
    {
        return Resources.StatoModelloControlloMasterCheck.ResourceManager.GetString(Descrizione)!;
    }

    /// <summary>
    /// Accepts "A" and "I" in either case, so "a" returns Attivo. Anything else throws
    /// NotSupportedException, and null throws NullReferenceException.
    /// </summary>
    public static StatoModelloControlloMasterCheck ParseCodice(string codice)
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
    /// The predicate keeps only Codice, so Descrizione plays no part in the base class's property
    /// comparison.
    /// </summary>
    protected override Func<System.Reflection.PropertyInfo, bool> FilterComparisonProperties()
    {
        return pi => pi.Name == nameof(Codice);
    }
}

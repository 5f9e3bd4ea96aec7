/*
 * Defines the tyre category value with four fixed entries, each pairing a short code with a
 * description, and maps incoming codes onto them. Each static entry property builds a new instance
 * on every access. The static constructor uses reflection to gather those properties into
 * ValoriPossibili. ParseCodice compares codes case-insensitively and throws on unknown input,
 * while ParseFromNullable turns that failure into NonImpostata.
 */
using Priberex.DddInfrastructure.Core;
using System.Linq.Expressions;
using System.Reflection;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class CategoriaPneumatico : ValueObject<CategoriaPneumatico>
{
    private static readonly IEnumerable<CategoriaPneumatico> valoriPossibili;

    public static IEnumerable<CategoriaPneumatico> ValoriPossibili => CategoriaPneumatico.valoriPossibili;
    static CategoriaPneumatico()
    {
        valoriPossibili = Enumerable.Empty<CategoriaPneumatico>();

        if (!valoriPossibili.Any())
        {
            var properties = typeof(CategoriaPneumatico).GetProperties(BindingFlags.Public | BindingFlags.Static);
            // Select runs lazily, so each enumeration of ValoriPossibili calls the property
            // getters again and yields newly built instances.
            valoriPossibili = properties
                .Where(p => p.PropertyType == typeof(CategoriaPneumatico))
                .ToList()
                .Select(p => p.GetValue(null) as CategoriaPneumatico);
        }
    }

    public static CategoriaPneumatico Estivo => new CategoriaPneumatico("E", "Estivo");

    public static CategoriaPneumatico Invernale => new CategoriaPneumatico("I", "Invernale");

    public static CategoriaPneumatico AllSeasons => new CategoriaPneumatico("A", "All seasons");

    public static CategoriaPneumatico NonImpostata => new CategoriaPneumatico("-", "Non impostata");

    [JsonInclude]
    public string Codice { get; private set; }

    [JsonInclude]
    public string Descrizione { get; private set; }

    [Obsolete]
    public CategoriaPneumatico() : this(string.Empty, string.Empty) { }

    private CategoriaPneumatico(string codice, string descrizione)
    {
        this.Codice = codice;
        this.Descrizione = descrizione;
    }

    public override string ToString()
    {
        // Descrizione serves as the resource key, so "All seasons" is looked up under that exact
        // text; ResourceManager.GetString returns null when no entry exists.
        return Resources.CategoriaPneumatico.ResourceManager.GetString(this.Descrizione);
    }

    /// <summary>
    /// Parse un Codice partendo da un stringa di appoggio. 
    /// Il confronto ignora maiuscole e minuscole per evitare problemi di case sensitivity 
    /// </summary>
    public static CategoriaPneumatico ParseCodice(string codice)
    {
        // Null, empty or blank input counts as unset rather than as an error.
        if (string.IsNullOrWhiteSpace(codice))
            return NonImpostata;

        if (codice.Equals(NonImpostata.Codice, StringComparison.InvariantCultureIgnoreCase))
            return NonImpostata;

        if (codice.Equals(Estivo.Codice, StringComparison.InvariantCultureIgnoreCase))
            return Estivo;

        if (codice.Equals(Invernale.Codice, StringComparison.InvariantCultureIgnoreCase))
            return Invernale;

        if (codice.Equals(AllSeasons.Codice, StringComparison.InvariantCultureIgnoreCase))
            return AllSeasons;

        // Any other code, for example "X", throws with the raw input as the message; "e" would
        // already have matched Estivo above.
        throw new ArgumentException(codice);
    }

    public static CategoriaPneumatico ParseFromNullable(string codice)
    {
        try
        {
            return ParseCodice(codice);
        }
        catch
        {
            // Every exception from ParseCodice is caught, so "X" yields NonImpostata instead of
            // throwing.
            return NonImpostata;
        }
    }

    protected override Func<PropertyInfo, bool> FilterComparisonProperties()
    {
        // The predicate matches only Codice, so Descrizione is left out of the properties this
        // filter selects for comparison.
        return (pi => pi.Name == nameof(Codice));
    }
}

using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

/// <summary>
/// Represents the axle type as a digit-string code: "1", "2" or "4" for one, two or four wheels.
/// Parsing is exact and throws on any other code, and display text comes from a resource keyed by
/// Descrizione.
/// </summary>
public class TipoAsse : ValueObject<TipoAsse>
{
    public static TipoAsse UnaRuota => new("1", "Una ruota");
    public static TipoAsse DueRuote => new("2", "Due ruote");
    public static TipoAsse QuattroRuote => new("4", "Quattro ruote");
    [JsonInclude] public string Codice { get; private set; }
    [JsonInclude] public string Descrizione { get; private set; }

    [Obsolete]
    public TipoAsse() : this(string.Empty, string.Empty)
    {
    }

    private TipoAsse(string codice, string descrizione)
    {
        Codice = codice;
        Descrizione = descrizione;
    }

    /// <summary>
    /// A Descrizione with no matching entry in Resources.TipoAsse makes this return null.
    /// </summary>
    public override string ToString()
    {
        return Resources.TipoAsse.ResourceManager.GetString(Descrizione)!;
    }

    /// <summary>
    /// Codes are compared as strings, so "2" returns DueRuote, while "3", "02" or " 2" throw
    /// NotSupportedException. Null throws NullReferenceException.
    /// </summary>
    public static TipoAsse ParseCodice(string codice)
    {
        if (codice.Equals(UnaRuota.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return UnaRuota;
        }

        if (codice.Equals(DueRuote.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return DueRuote;
        }

        if (codice.Equals(QuattroRuote.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return QuattroRuote;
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

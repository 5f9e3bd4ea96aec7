/*
 * The vehicle type, from a fixed set of three, each with a code and a description. It also derives
 * how many tyres the vehicle has. ParseCodice and TryParseCodice map codes case-insensitively (the
 * first throws, the second reports failure), ToString localizes by description, and Codice alone
 * drives equality.
 */
using System;
using System.Text;
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Resources;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class TipoVeicolo : ValueObject<TipoVeicolo>
{
    public static TipoVeicolo Auto => new TipoVeicolo("A", "Auto");
    public static TipoVeicolo Moto => new TipoVeicolo("M", "Moto");
    public static TipoVeicolo TrasportoLeggero => new TipoVeicolo("TL", "Trasporto leggero");

    /// <summary>
    /// This comparison is case-sensitive. "M" gives 2 and "TL" gives 6, while "A", an empty code
    /// from the parameterless constructor and any other code fall back to 4.
    /// </summary>
    public int NumeroPneumatici => Codice switch
    {
        var c when c == Moto.Codice => 2,
        var c when c == TrasportoLeggero.Codice => 6,
        _ => 4,
    };

    [JsonInclude]
    public string Codice { get; private set; }

    [JsonInclude]
    public string Descrizione { get; private set; }

    [Obsolete]
    public TipoVeicolo()
        : this(string.Empty, string.Empty)
    {
    }

    private TipoVeicolo(string codice, string descrizione)
    {
        Codice = codice;

        Descrizione = descrizione;
    }

    public override string ToString()
    {
        // Uses the description as the resource key, which yields null when the key is missing.
        return Resources.TipoVeicolo.ResourceManager.GetString(Descrizione);
    }

    public static TipoVeicolo ParseCodice(string codice)
    {
        // Delegates to TryParseCodice, so the matching rules are the same and only the failure
        // handling differs.
        if (TryParseCodice(codice, out Maybe<TipoVeicolo> tipoVeicolo))
            return tipoVeicolo.ForceGetValue();

        throw new NotSupportedException();
    }

    /// <summary>
    /// Matching ignores case, so "tl" yields TrasportoLeggero; a null code, like any unknown one,
    /// returns false.
    /// </summary>
    public static bool TryParseCodice(string codice, out Maybe<TipoVeicolo> tipoVeicolo)
    {
        if (string.Equals(codice, Auto.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            tipoVeicolo = Auto.ToMaybe();
            return true;
        }

        if (string.Equals(codice, Moto.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            tipoVeicolo = Moto.ToMaybe();
            return true;
        }

        if (string.Equals(codice, TrasportoLeggero.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            tipoVeicolo = TrasportoLeggero.ToMaybe();
            return true;
        }

        // On failure the out value is Nothing, never null.
        tipoVeicolo = new Nothing<TipoVeicolo>();
        return false;
    }

    protected override Func<System.Reflection.PropertyInfo, bool> FilterComparisonProperties()
    {
        // Equality considers only Codice.
        return pi => pi.Name == nameof(Codice);
    }
}

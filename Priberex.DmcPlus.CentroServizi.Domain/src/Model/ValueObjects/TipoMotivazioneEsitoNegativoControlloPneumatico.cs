/*
 * Defines eleven coded reasons a check can be recorded as negative, each a value object with a
 * code of one to four letters and a description. ParseCodice resolves a stored code with a chain
 * of case-insensitive whole-string comparisons and throws when none matches. ToString looks up a
 * localised text by description, and only Codice is used for value comparison. Adding a reason
 * needs both a new static property and a new branch in ParseCodice, because nothing here
 * enumerates the properties automatically.
 */
using Priberex.DddInfrastructure.Core;
using System;
using System.Reflection;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

/// <summary>
/// Tipo motivazione esito negativo controllo pneumatico
/// </summary>
public class TipoMotivazioneEsitoNegativoControlloPneumatico : ValueObject<TipoMotivazioneEsitoNegativoControlloPneumatico>
{
    /// <summary>
    /// Indice di carico e codice di velocità
    /// </summary>
    public static TipoMotivazioneEsitoNegativoControlloPneumatico IndiceDiCaricoECodiceDiVelocita =>
        new ("ICCV", "Indice di carico e codice di velocità");
    /// <summary>
    /// Pneumatici differenti sullo stesso asse
    /// </summary>
    public static TipoMotivazioneEsitoNegativoControlloPneumatico PneumaticiDifferentiSulloStessoAsse =>
        new ("PDSA", "Pneumatici differenti sullo stesso asse");
    /// <summary>
    /// Foratura
    /// </summary>
    public static TipoMotivazioneEsitoNegativoControlloPneumatico Foratura => new ("F", "Foratura");
    /// <summary>
    /// Ernia
    /// </summary>
    public static TipoMotivazioneEsitoNegativoControlloPneumatico Ernia => new ("E", "Ernia");
    /// <summary>
    /// Deformazione
    /// </summary>
    public static TipoMotivazioneEsitoNegativoControlloPneumatico Deformazione => new ("D", "Deformazione");
    /// <summary>
    /// Usura anomala
    /// </summary>
    public static TipoMotivazioneEsitoNegativoControlloPneumatico UsuraAnomala => new ("UA", "Usura anomala");
    /// <summary>
    /// Screpolature
    /// </summary>
    public static TipoMotivazioneEsitoNegativoControlloPneumatico Screpolature => new ("S", "Screpolature");
    /// <summary>
    /// Anni
    /// </summary>
    public static TipoMotivazioneEsitoNegativoControlloPneumatico Anni => new ("AN", "Anni");
    /// <summary>
    /// Pressione bassa
    /// </summary>
    public static TipoMotivazioneEsitoNegativoControlloPneumatico PressioneBassa => new ("PB", "Pressione bassa");
    /// <summary>
    /// Sotto il limite
    /// </summary>
    public static TipoMotivazioneEsitoNegativoControlloPneumatico SottoIlLimite => new ("SL", "SottoIlLimite");
    /// <summary>
    /// Altro
    /// </summary>
    public static TipoMotivazioneEsitoNegativoControlloPneumatico Altro => new ("A", "Altro");

    /// <summary>
    /// Codice.
    /// </summary>
    [JsonInclude]
    public string Codice { get; private set; }
    /// <summary>
    /// Descrizione
    /// </summary>
    [JsonInclude]
    public string Descrizione { get; private set; }

    /// <summary>
    /// Costruttore per la deserializzazione.
    /// </summary>
    [Obsolete]
    public TipoMotivazioneEsitoNegativoControlloPneumatico() : this(string.Empty, string.Empty)
    {
    }

    /// <summary>
    /// Invoked by each static property on every access, so each read creates a new object.
    /// </summary>
    private TipoMotivazioneEsitoNegativoControlloPneumatico(string codice, string descrizione)
    {
        Codice = codice;
        Descrizione = descrizione;
    }

    public override string ToString()
    {
        // The key is the description text verbatim, for example "Pressione bassa", and for
        // SottoIlLimite that text is written without spaces. GetString returns null when the key
        // is absent.
        return Resources.TipoMotivazioneEsitoNegativoControlloPneumatico.ResourceManager.GetString(Descrizione);
    }

    public static TipoMotivazioneEsitoNegativoControlloPneumatico ParseCodice(string codice)
    {
        // Comparisons cover the whole string, not a prefix: "ICC" matches nothing and throws,
        // while "iccv" returns IndiceDiCaricoECodiceDiVelocita.
        if (codice.Equals(IndiceDiCaricoECodiceDiVelocita.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return IndiceDiCaricoECodiceDiVelocita;
        }
        if (codice.Equals(PneumaticiDifferentiSulloStessoAsse.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return PneumaticiDifferentiSulloStessoAsse;
        }
        // The branch order differs from the declaration order, but with eleven distinct codes the
        // result is the same. "D" cannot be confused with "UA" or "PDSA" because Equals compares
        // the whole string.
        if (codice.Equals(Deformazione.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Deformazione;
        }
        if (codice.Equals(Ernia.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Ernia;
        }
        if (codice.Equals(UsuraAnomala.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return UsuraAnomala;
        }
        if (codice.Equals(Foratura.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Foratura;
        }
        if (codice.Equals(Screpolature.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Screpolature;
        }
        // "AN" for Anni and "A" for Altro share a first letter, yet "an" returns Anni and "a"
        // returns Altro.
        if (codice.Equals(Anni.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Anni;
        }
        if (codice.Equals(PressioneBassa.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return PressioneBassa;
        }
        if (codice.Equals(SottoIlLimite.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return SottoIlLimite;
        }
        if (codice.Equals(Altro.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Altro;
        }
        // Reached for empty, padded such as " F", or unknown codes; null fails sooner, at Equals.
        throw new NotSupportedException();
    }

    protected override Func<PropertyInfo, bool> FilterComparisonProperties()
    {
        // Descrizione is left out of comparison.
        return pi => pi.Name == nameof(Codice);
    }
}

/*
 * Lists five coded reasons for a negative outcome: Graffiato, Deformato, Usurato, Rotto and Altro.
 * Each reason is a value object with a one-letter code and a description. ParseCodice turns a code
 * back into the matching instance, ToString localises the description, and
 * FilterComparisonProperties restricts comparison to the code.
 */
using Priberex.DddInfrastructure.Core;
using System;
using System.Reflection;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

/// <summary>
/// Tipo motivazione esito negativo controllo disco freno
/// </summary>
public class TipoMotivazioneEsitoNegativoControlloDiscoFreno : ValueObject<TipoMotivazioneEsitoNegativoControlloDiscoFreno>
{
    /// <summary>
    /// Graffiato
    /// </summary>
    public static TipoMotivazioneEsitoNegativoControlloDiscoFreno Graffiato => new ("G", "Graffiato");
    /// <summary>
    /// Deformato
    /// </summary>
    public static TipoMotivazioneEsitoNegativoControlloDiscoFreno Deformato => new ("D", "Deformato");
    /// <summary>
    /// Usurato
    /// </summary>
    public static TipoMotivazioneEsitoNegativoControlloDiscoFreno Usurato => new ("U", "Usurato");
    /// <summary>
    /// Rotto
    /// </summary>
    public static TipoMotivazioneEsitoNegativoControlloDiscoFreno Rotto => new ("R", "Rotto");
    /// <summary>
    /// Altro
    /// </summary>
    public static TipoMotivazioneEsitoNegativoControlloDiscoFreno Altro => new ("A", "Altro");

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
    public TipoMotivazioneEsitoNegativoControlloDiscoFreno() : this(string.Empty, string.Empty)
    {
    }

    /// <summary>
    /// Sets both fields. It runs anew on each read of a static property, so every read returns a
    /// distinct object.
    /// </summary>
    private TipoMotivazioneEsitoNegativoControlloDiscoFreno(string codice, string descrizione)
    {
        Codice = codice;
        Descrizione = descrizione;
    }

    public override string ToString()
    {
        // The key is the description, such as "Usurato", and no match returns null.
        return Resources.TipoMotivazioneEsitoNegativoControlloDiscoFreno.ResourceManager.GetString(Descrizione);
    }

    public static TipoMotivazioneEsitoNegativoControlloDiscoFreno ParseCodice(string codice)
    {
        // The codes G, D, U, R and A are all distinct, so a code matches at most one branch; "r"
        // yields Rotto.
        if (codice.Equals(Graffiato.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Graffiato;
        }

        if (codice.Equals(Deformato.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Deformato;
        }

        if (codice.Equals(Usurato.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Usurato;
        }

        if (codice.Equals(Rotto.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Rotto;
        }

        if (codice.Equals(Altro.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Altro;
        }

        // Unknown or empty codes throw NotSupportedException, and a null code throws
        // NullReferenceException at the first Equals.
        throw new NotSupportedException();
    }

    protected override Func<PropertyInfo, bool> FilterComparisonProperties()
    {
        // Descrizione is left out of comparison.
        return pi => pi.Name == nameof(Codice);
    }
}

/*
 * Holds the three outcomes of a generic evaluation as value objects with a code and a description.
 * ParseCodice never rejects a non-null code: anything that is not Positivo or Negativo becomes
 * NonImpostato.
 */
using Priberex.DddInfrastructure.Core;
using System;
using System.Reflection;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

/// <summary>
/// Tipo esito valutazione generica
/// </summary>
public class TipoEsitoValutazioneGenerica : ValueObject<TipoEsitoValutazioneGenerica>
{
    /// <summary>
    /// Positivo
    /// </summary>
    public static TipoEsitoValutazioneGenerica Positivo => new ("P", "Positivo");
    /// <summary>
    /// Negativo
    /// </summary>
    public static TipoEsitoValutazioneGenerica Negativo => new ("N", "Negativo");
    /// <summary>
    /// Non impostato
    /// </summary>
    public static TipoEsitoValutazioneGenerica NonImpostato => new ("-", "Non impostato");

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
    public TipoEsitoValutazioneGenerica() : this(string.Empty, string.Empty)
    {
    }

    private TipoEsitoValutazioneGenerica(string codice, string descrizione)
    {
        Codice = codice;
        Descrizione = descrizione;
    }

    public override string ToString()
    {
        // Returns null if the resource set lacks the key given by Descrizione.
        return Resources.TipoEsitoValutazioneGenerica.ResourceManager.GetString(Descrizione);
    }

    public static TipoEsitoValutazioneGenerica ParseCodice(string codice)
    {
        if (codice.Equals(Positivo.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Positivo;
        }

        if (codice.Equals(Negativo.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Negativo;
        }

        // Fallback for every other code, so "-", "" and "Z" all land here, while a lowercase "p"
        // still returns Positivo. Because NonImpostato's own code is "-", parsing its Codice gives
        // NonImpostato back.
        return NonImpostato;
    }

    protected override Func<PropertyInfo, bool> FilterComparisonProperties()
    {
        // Only Codice is kept for comparison, leaving Descrizione out.
        return pi => pi.Name == nameof(Codice);
    }
}

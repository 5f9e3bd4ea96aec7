using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

/// <summary>
/// Value Object che descrive una motivazione di un esito negativo di un controllo pneumatico
/// </summary>
public class MotivazioneEsitoNegativoControlloPneumatico : ValueObject<MotivazioneEsitoNegativoControlloPneumatico>
{
    /// <summary>
    /// Indica se per il controllo è stata selezionata questa motivazione
    /// </summary>
    [JsonInclude] public bool Selezionata { get; private set; }

    /// <summary>
    /// Testo della motivazione
    /// </summary>
    [JsonInclude] public string Testo { get; private set; } = string.Empty;

    /// <summary>
    /// Costruttore richiesto interamente per la deserializzazione
    /// </summary>
    [Obsolete(ObsoleteMessages.OBSOLETE_PUBLIC_FORMER_ONLY_USED_BY_JSONCONSTRUCTOR)]
    public MotivazioneEsitoNegativoControlloPneumatico()
    {
    }

    /// <summary>
    /// Crea una nuova motivazione di esito negativo di un controllo pneumatico 
    /// </summary>
    /// <param name="testo">Testo della motivazione</param>
    public MotivazioneEsitoNegativoControlloPneumatico(string testo)
    {
        // Selezionata is not set here and stays false until deserialization sets it.
        Testo = testo;
    }
}

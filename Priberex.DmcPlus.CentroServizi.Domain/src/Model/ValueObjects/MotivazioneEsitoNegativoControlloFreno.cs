using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

/// <summary>
/// Value object che rappresenta una motivazione di un esito negativo di un controllo freno
/// </summary>
public class MotivazioneEsitoNegativoControlloFreno
{
    /// <summary>
    /// Testo della motivazione
    /// </summary>
    [JsonInclude] public string Testo { get; private set; } = string.Empty;

    /// <summary>
    /// Costruttore richiesto interamente per la deserializzazione
    /// </summary>
    [Obsolete(ObsoleteMessages.OBSOLETE_PUBLIC_FORMER_ONLY_USED_BY_JSONCONSTRUCTOR)]
    public MotivazioneEsitoNegativoControlloFreno()
    { }

    /// <summary>
    /// Crea una nuova motivazione data di un esito negativo di un controllo freno
    /// </summary>
    /// <param name="testo">Testo della motivazione</param>
    public MotivazioneEsitoNegativoControlloFreno(string testo)
    {
        // The text is stored as given; this class is not a ValueObject, so two instances are
        // compared by reference.
        Testo = testo;
    }
}

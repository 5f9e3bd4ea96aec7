using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

/// <summary>
/// Value object che rappresenta la motivazione di un esito negativo di un controllo del Master Check
/// </summary>
public class MotivazioneEsitoNegativoModelloControlloMasterCheck : ValueObject<MotivazioneEsitoNegativoModelloControlloMasterCheck>
{
    /// <summary>
    /// Testo della motivazione
    /// </summary>
    [JsonInclude] public string Testo { get; private set; } = string.Empty;

    /// <summary>
    /// Crea una nuova motivazione data di un esito negativo di un controllo del master  check
    /// </summary>
    /// <param name="testo">Testo della motivazione</param>
    public MotivazioneEsitoNegativoModelloControlloMasterCheck(string testo)
    {
        // There is no parameterless constructor, so the serializer must bind the JSON value to
        // this parameter by name.
        Testo = testo;
    }
}

using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects
{
    /// <summary>
    /// Value object che rappresenta la motivazione di un esito negativo di un controllo del Master Check
    /// </summary>
    public class MotivazioneEsitoNegativoControlloMasterCheck : ValueObject<MotivazioneEsitoNegativoControlloMasterCheck>
    {
        /// <summary>
        /// Testo della motivazione
        /// </summary>
        [JsonInclude] public string Testo { get; private set; } = string.Empty;

        /// <summary>
        /// Posizione del controllo master check
        /// </summary>
        [JsonInclude]public PosizioneControlloMasterCheck Posizione { get; private set; } = PosizioneControlloMasterCheck.NonDefinita;

        /// <summary>
        /// Costruttore richiesto interamente per la deserializzazione
        /// </summary>
        [Obsolete(ObsoleteMessages.OBSOLETE_PUBLIC_FORMER_ONLY_USED_BY_JSONCONSTRUCTOR)]
        public MotivazioneEsitoNegativoControlloMasterCheck()
        { }

        /// <summary>
        /// Crea una nuova motivazione data di un esito negativo di un controllo del master  check
        /// </summary>
        /// <param name="testo">Testo della motivazione</param>
        /// <param name="posizione">Posizioen del controllo del master check</param>
        public MotivazioneEsitoNegativoControlloMasterCheck(string testo, PosizioneControlloMasterCheck posizione )
        {
            // Both text and position are stored as given; the deserialization path defaults the
            // position to NonDefinita.
            Testo = testo;
            // Posizione is a ValueObject compared only on its code, so any instance with code "-"
            // matches NonDefinita.
            Posizione = posizione;
        }
    }
}

using System.Reflection;
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Resources;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects
{
    /// <summary>
    /// Rappresenta una posizione del controllo del master check
    /// </summary>
    public class PosizioneControlloMasterCheck : ValueObject<PosizioneControlloMasterCheck>
    {
        /// <summary>
        /// Posizione del controllo anteriore
        /// </summary>
        public static PosizioneControlloMasterCheck Anteriore => new("A", nameof(Resources.PosizioneControlloMasterCheck.Anteriore));

        /// <summary>
        /// Posizione del controllo posteriore
        /// </summary>
        public static PosizioneControlloMasterCheck Posteriore => new("P", nameof(Resources.PosizioneControlloMasterCheck.Posteriore));

        /// <summary>
        /// Posizione del controllo non definita
        /// </summary>
        public static PosizioneControlloMasterCheck NonDefinita => new("-", "Non definita");
        
        /// <summary>
        /// Codice della posizione
        /// </summary>
        [JsonInclude]  public string Codice { get;private set; } = string.Empty;

        /// <summary>
        /// Descrizione della posizione
        /// </summary>
        [JsonInclude] public string Descrizione { get; private set; } = string.Empty;

        /// <summary>
        /// Costruttore richiesto interamente per la deserializzazione
        /// </summary>
        [Obsolete(ObsoleteMessages.OBSOLETE_PUBLIC_FORMER_ONLY_USED_BY_JSONCONSTRUCTOR)]
        public PosizioneControlloMasterCheck() { }

        /// <summary>
        /// Descrizione is the resource key used by ToString, so Anteriore and Posteriore depend on
        /// resource entries with those exact names.
        /// </summary>
        private PosizioneControlloMasterCheck(string codice, string descrizione)
        {
            Codice = codice;
            Descrizione = descrizione;
        }

        /// <summary>
        /// Restituisce la descrizione della posizione nel linguaggio corrente.
        /// </summary>
        /// <returns>Descrizione della posizione</returns>
        public override string ToString() => Resources.PosizioneControlloMasterCheck.ResourceManager.GetString(Descrizione)!;

        /// <summary>
        /// Restituisce il codice di posizione del controllo
        /// </summary>
        /// <param name="codice">Codice posizione del controllo</param>
        /// <returns></returns>
        /// <exception cref="NotSupportedException"></exception>
        public static PosizioneControlloMasterCheck ParseCodice(string codice)
        {
            // A new instance is returned on each call; equality compares only Codice.
            if(codice.Equals(Anteriore.Codice, StringComparison.InvariantCultureIgnoreCase))
            {
                return Anteriore;
            }
            if(codice.Equals(Posteriore.Codice, StringComparison.InvariantCultureIgnoreCase))
            {
                return Posteriore;
            }
            // "-" maps to NonDefinita, the same value the master check reason class uses as its
            // default.
            if(codice.Equals(NonDefinita.Codice, StringComparison.InvariantCultureIgnoreCase))
            {
                return NonDefinita;
            }

            // Any code other than A, P or "-" is rejected.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Ritorna il codice come proprietà per identificarle
        /// </summary>
        /// <returns></returns>
        protected override Func<PropertyInfo, bool> FilterComparisonProperties() => pi => pi.Name == nameof(Codice);
    }
}

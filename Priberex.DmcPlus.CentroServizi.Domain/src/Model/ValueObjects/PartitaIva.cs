using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects
{
    /// <summary>
    /// Definisce la partita IVA del fornitore di servizi include la validazione.
    /// </summary>
    public class PartitaIva : ValueObject<PartitaIva>
    {
        /// <summary>
        ///  Valore della partita IVA
        /// </summary>
        [JsonInclude]
        public string Valore { get; private set; } = string.Empty;
        /// <summary>
        /// No validation is done here, so Parse accepts any string.
        /// </summary>
        private PartitaIva(string valore) => Valore = valore;

        /// <summary>
        /// Costruttore richiesto interamente per la deserializzazione
        /// </summary>
        [Obsolete(ObsoleteMessages.OBSOLETE_PUBLIC_FORMER_ONLY_USED_BY_JSONCONSTRUCTOR)]
        public PartitaIva()
        { }

        /// <summary>
        /// Effettua il cast del string a partita IVA
        /// </summary>
        /// <param name="valore"></param>
        /// <returns></returns>
        public static PartitaIva Parse(string valore)
        {
            // The value is wrapped as given; an empty string still makes a PartitaIva.
            return new PartitaIva(valore);
        }
    }
}

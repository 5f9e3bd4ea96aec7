using System.Reflection;
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Resources;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects
{
    /// <summary>
    /// Descrive una categoria di Modifiche
    /// </summary>
    public class ModificaCambioLavoro : ValueObject<ModificaCambioLavoro>
    {
        /// <summary>
        /// Indica che il lavoro riguarda una scelta che non verrà fatta.
        /// </summary>
        public static ModificaCambioLavoro NonFatto => new("NF", "Non fatto");

        /// <summary>
        /// Indica che il lavoro è stato modificato rispetto alla richiesta inziale
        /// </summary>
        public static ModificaCambioLavoro LavoroModificato => new("LM", "Lavoro modificato");

        /// <summary>
        /// Codice della modifica descritta
        /// </summary>
        [JsonInclude]  public string Codice { get;private set; } 

        /// <summary>
        /// Descrizione della modifica
        /// </summary>
        [JsonInclude] public string Descrizione { get; private set; } 

        /// <summary>
        /// Costruttore richiesto interamente per la deserializzazione
        /// </summary>
        [Obsolete(ObsoleteMessages.OBSOLETE_PUBLIC_FORMER_ONLY_USED_BY_JSONCONSTRUCTOR)]
        public ModificaCambioLavoro() : this(string.Empty, string.Empty)
        { }

        /// <summary>
        /// Instances are only made through NonFatto, LavoroModificato and the deserialization
        /// constructor, which passes empty code and description.
        /// </summary>
        private ModificaCambioLavoro(string codice, string descrizione)
        {
            Codice = codice;
            Descrizione = descrizione;
        }

        /// <summary>
        /// Restituisce la descrizione della categoria nella lingua corrente 
        /// </summary>
        /// <returns>Descrizione nella lingua corrente</returns>
        public override string ToString() => Resources.ModificaCambioLavoro.ResourceManager.GetString(Descrizione)!;

        /// <summary>
        /// Restituisce la descrizione della categoria nella lingua corrente 
        /// </summary>
        /// <param name="codice">Codice dell'origine</param>
        /// <returns>l'istanza dell'oggetto</returns>
        /// <exception cref="NotSupportedException"></exception>
        public static ModificaCambioLavoro Parse(string codice)
        {
            // Each access to NonFatto builds a new instance, so Parse returns a fresh object;
            // equality still holds because only Codice is compared.
            if(codice.Equals(NonFatto.Codice, StringComparison.InvariantCultureIgnoreCase))
            {
                return NonFatto;
            }
            if(codice.Equals(LavoroModificato.Codice, StringComparison.InvariantCultureIgnoreCase))
            {
                return LavoroModificato;
            }

            // Any code other than NF or LM, compared ignoring case, is rejected, including an
            // empty string.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Ritorna il codice come proprietà per identificarle
        /// </summary>
        /// <returns></returns>
        protected override Func<PropertyInfo, bool> FilterComparisonProperties() => pi => pi.Name == nameof(Codice);


    }
}

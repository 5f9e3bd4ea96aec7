using System.Reflection;
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Resources;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects
{
    /// <summary>
    /// Descrive un origine del lavoro
    /// </summary>
    public class OrigineLavoro : ValueObject<OrigineLavoro>
    {
        /// <summary>
        /// Indica che il lavoro è di origine concordata
        /// </summary>
        public static OrigineLavoro Concordato => new("C", nameof(Resources.OrigineLavoro.Concordato));

        /// <summary>
        /// Indica che il lavoro è di origine addizionale
        /// </summary>
        public static OrigineLavoro Addizionale => new("A", nameof(Resources.OrigineLavoro.Addizionale));

        /// <summary>
        /// Indica che il lavoro è aggunto da tecnico
        /// </summary>
        public static OrigineLavoro AggiuntoDalTecnico => new("T", "Aggiunto dal tecnico");

        /// <summary>
        /// Codice dell'origine
        /// </summary>
        [JsonInclude] public string Codice { get; private set; } = string.Empty;

        /// <summary>
        /// Descrizione dell'origine
        /// </summary>
        [JsonInclude] public string Descrizione { get; private set; } = string.Empty;

        /// <summary>
        /// Per motivi tecnici è necessario dichiarare il costruttore senza parametri
        /// </summary>
        [Obsolete(ObsoleteMessages.OBSOLETE_PUBLIC_FORMER_ONLY_USED_BY_JSONCONSTRUCTOR)]
        public OrigineLavoro()
        {
        }

        /// <summary>
        /// Descrizione is the resource key that ToString looks up, so it must match an entry in the
        /// OrigineLavoro resources.
        /// </summary>
        private OrigineLavoro(string codice, string descrizione)
        {
            Codice = codice;
            Descrizione = descrizione;
        }

        /// <summary>
        /// Restituisce la descrizione dell'origine nella lingua corrente 
        /// </summary>
        /// <returns>Descrizione nella lingua corrente</returns>
        public override string ToString() => Resources.OrigineLavoro.ResourceManager.GetString(Descrizione)!;
        
        /// <summary>
        /// Restituisce la descrizione dell'origine nella lingua corrente 
        /// </summary>
        /// <param name="codice">Codice dell'origine</param>
        /// <returns>l'istanza dell'oggetto</returns>
        /// <exception cref="NotSupportedException"></exception>
        public static OrigineLavoro Parse(string codice)
        {
            // Each call to a static property builds a new instance; the result still compares
            // equal to the named value because only Codice is compared.
            if(codice.Equals(Concordato.Codice, StringComparison.InvariantCultureIgnoreCase))
            {
                return Concordato;
            }
            if(codice.Equals(Addizionale.Codice, StringComparison.InvariantCultureIgnoreCase))
            {
                return Addizionale;
            }
            if(codice.Equals(AggiuntoDalTecnico.Codice, StringComparison.InvariantCultureIgnoreCase))
            {
                return AggiuntoDalTecnico;
            }

            // Any code other than C, A or T, compared ignoring case, is rejected.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Ritorna il codice come proprietà per identificarle
        /// </summary>
        /// <returns></returns>
        protected override Func<PropertyInfo, bool> FilterComparisonProperties() => pi => pi.Name == nameof(Codice);
    }
}

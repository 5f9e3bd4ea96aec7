using System.Reflection;
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects
{
    /// <summary>
    /// Categoria di un lavoro o di un modello di servizio
    /// </summary>
    public class CategoriaLavoro : ValueObject<CategoriaLavoro>
    {
        /// <summary>
        /// Servizi sui pneumatici (montaggio, equilibratura, cambio stagionale...)
        /// </summary>
        public static CategoriaLavoro ServiziPneumatici => new("SP", nameof(Resources.CategoriaLavoro.ServiziPneumatici));

        /// <summary>
        /// Manutenzione ordinaria (SMR)
        /// </summary>
        public static CategoriaLavoro ManutenzioneSmr => new("SMR", nameof(Resources.CategoriaLavoro.ManutenzioneSmr));

        /// <summary>
        /// Vendita di pneumatici
        /// </summary>
        public static CategoriaLavoro Pneumatici => new("P", nameof(Resources.CategoriaLavoro.Pneumatici));

        /// <summary>
        /// Qualsiasi altro lavoro
        /// </summary>
        public static CategoriaLavoro Altro => new("A", nameof(Resources.CategoriaLavoro.Altro));

        /// <summary>
        /// Codice della categoria
        /// </summary>
        [JsonInclude] public string Codice { get; private set; } = string.Empty;

        /// <summary>
        /// Chiave della descrizione nelle risorse
        /// </summary>
        [JsonInclude] public string Descrizione { get; private set; } = string.Empty;

        [Obsolete(ObsoleteMessages.OBSOLETE_PUBLIC_FORMER_ONLY_USED_BY_JSONCONSTRUCTOR)]
        public CategoriaLavoro()
        {
        }

        private CategoriaLavoro(string codice, string descrizione)
        {
            Codice = codice;
            Descrizione = descrizione;
        }

        /// <summary>
        /// Restituisce la descrizione della categoria nella lingua corrente
        /// </summary>
        public override string ToString() => Resources.CategoriaLavoro.ResourceManager.GetString(Descrizione) ?? Descrizione;

        /// <summary>
        /// Case-insensitive; unknown codes throw NotSupportedException.
        /// </summary>
        public static CategoriaLavoro Parse(string codice)
        {
            foreach (var categoria in new[] { ServiziPneumatici, ManutenzioneSmr, Pneumatici, Altro })
            {
                if (codice.Equals(categoria.Codice, StringComparison.InvariantCultureIgnoreCase))
                {
                    return categoria;
                }
            }

            throw new NotSupportedException();
        }

        protected override Func<PropertyInfo, bool> FilterComparisonProperties() => pi => pi.Name == nameof(Codice);
    }
}

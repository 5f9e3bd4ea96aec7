/*
 * Defines the fixed set of master check categories, each a code plus a resource key used for its
 * display text. Every access to a static property builds a new instance. Equality is limited to
 * Codice, so two separately built Altro values still compare equal. Parse maps a stored code back
 * to one of the four values.
 */
using System.Reflection;
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects
{
    /// <summary>
    /// Categoria (gruppo) di un controllo del master check
    /// </summary>
    public class CategoriaControlloMasterCheck : ValueObject<CategoriaControlloMasterCheck>
    {
        /// <summary>
        /// Controlli dei pneumatici
        /// </summary>
        public static CategoriaControlloMasterCheck Pneumatici => new("P", nameof(Resources.CategoriaControlloMasterCheck.Pneumatici));

        /// <summary>
        /// Controlli dell'impianto frenante e delle sospensioni
        /// </summary>
        public static CategoriaControlloMasterCheck FrenanteSospensioni => new("FS", nameof(Resources.CategoriaControlloMasterCheck.FrenanteSospensioni));

        /// <summary>
        /// Controlli di tergicristalli e lampade
        /// </summary>
        public static CategoriaControlloMasterCheck TergiLampade => new("TL", nameof(Resources.CategoriaControlloMasterCheck.TergiLampade));

        /// <summary>
        /// Qualsiasi altro controllo
        /// </summary>
        public static CategoriaControlloMasterCheck Altro => new("A", nameof(Resources.CategoriaControlloMasterCheck.Altro));

        [JsonInclude] public string Codice { get; private set; } = string.Empty;

        /// <summary>
        /// Holds the resource key name, not translated text; ToString looks the text up.
        /// </summary>
        [JsonInclude] public string Descrizione { get; private set; } = string.Empty;

        [Obsolete(ObsoleteMessages.OBSOLETE_PUBLIC_FORMER_ONLY_USED_BY_JSONCONSTRUCTOR)]
        public CategoriaControlloMasterCheck()
        {
        }

        private CategoriaControlloMasterCheck(string codice, string descrizione)
        {
            Codice = codice;
            Descrizione = descrizione;
        }

        /// <summary>
        /// GetString uses the current UI culture; when the key has no entry, the key itself is
        /// returned.
        /// </summary>
        public override string ToString() => Resources.CategoriaControlloMasterCheck.ResourceManager.GetString(Descrizione) ?? Descrizione;

        public static CategoriaControlloMasterCheck Parse(string codice)
        {
            foreach (var categoria in new[] { Pneumatici, FrenanteSospensioni, TergiLampade, Altro })
            {
                // Invariant, case-insensitive match, so "fs" gives FrenanteSospensioni. A null
                // code throws NullReferenceException on this call.
                if (codice.Equals(categoria.Codice, StringComparison.InvariantCultureIgnoreCase))
                {
                    return categoria;
                }
            }

            // Any code outside the four values, including an empty one, ends here.
            throw new NotSupportedException();
        }

        protected override Func<PropertyInfo, bool> FilterComparisonProperties() => pi => pi.Name == nameof(Codice);
    }
}

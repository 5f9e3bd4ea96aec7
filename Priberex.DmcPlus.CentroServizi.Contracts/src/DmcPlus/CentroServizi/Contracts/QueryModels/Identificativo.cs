/*
 * Carries an identifier as six strings: one taken from a Guid and five optional ones, each
 * defaulting to an empty string rather than null.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
    using System;
#pragma warning disable

    public class Identificativo
    {
        public Identificativo()
        {
        }

        /// <summary>
        /// Null arguments become empty strings, matching the property initializers, so either
        /// constructor leaves every property non-null; the Guid is stored in its default hyphenated
        /// text form.
        /// </summary>
        public Identificativo(Guid id, string crmId = null, string erpId = null, string dmcVersion = null, string crmVersion = null, string erpVersion = null)
        {
            this.DmcId = id.ToString();
            this.CrmId = crmId ?? string.Empty;
            this.ErpId = erpId ?? string.Empty;
            this.DmcVersion = dmcVersion ?? string.Empty;
            this.CrmVersion = crmVersion ?? string.Empty;
            this.ErpVersion = erpVersion ?? string.Empty;
        }

        public string DmcId { get; set; } = string.Empty;

        public string DmcVersion { get; set; } = string.Empty;

        public string CrmId { get; set; } = string.Empty;

        public string CrmVersion { get; set; } = string.Empty;

        public string ErpId { get; set; } = string.Empty;

        public string ErpVersion { get; set; } = string.Empty;
    }
}

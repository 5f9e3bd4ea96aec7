/*
 * Extends the shared work fields with an article code, a list of sold tyres that starts empty, and
 * optional ERP row and category values.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
    using System.Collections.Generic;

#pragma warning disable

    public class Lavoro : LavoroBase
    {
        public string CodiceArticolo { get; set; } = string.Empty;

        public List<PneumaticoVenduto> PneumaticiVenduti { get; set; } = new List<PneumaticoVenduto>();

        public int? NumeroRigaErp { get; set; }

        public string? CategoriaErp { get; set; }
    }
}

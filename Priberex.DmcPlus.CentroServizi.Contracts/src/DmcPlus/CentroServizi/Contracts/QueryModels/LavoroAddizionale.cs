/*
 * Adds only an article code, empty by default, to the shared work fields.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
#pragma warning disable

    public class LavoroAddizionale : LavoroBase
    {
        public string CodiceArticolo { get; set; } = string.Empty;
    }
}

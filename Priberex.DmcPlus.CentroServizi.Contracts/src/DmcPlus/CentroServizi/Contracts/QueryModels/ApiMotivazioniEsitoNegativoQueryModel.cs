/*
 * A data-only pair of strings, Testo and Posizione, both empty by default.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
   public class ApiMotivazioniEsitoNegativoQueryModel
   {
      public string Testo { get; set; } = string.Empty;
      public string Posizione { get; set; } = string.Empty;
   }
}

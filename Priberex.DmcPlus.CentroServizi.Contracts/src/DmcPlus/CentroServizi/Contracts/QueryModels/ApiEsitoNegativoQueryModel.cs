/*
 * Holds a list of ApiMotivazioniEsitoNegativoQueryModel entries, which starts empty, and a
 * Commento string that defaults to empty rather than null.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
   public class ApiEsitoNegativoQueryModel
   {
      public List<ApiMotivazioniEsitoNegativoQueryModel> MotivazioniEsitoNegativo { get; set; } = new();
      public string Commento { get; set; } = string.Empty;
   }
}

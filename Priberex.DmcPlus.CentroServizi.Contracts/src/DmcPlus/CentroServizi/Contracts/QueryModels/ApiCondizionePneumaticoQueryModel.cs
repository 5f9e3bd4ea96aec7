/*
 * A data-only shape: a Tipo string that defaults to empty, and an ApiEsitoNegativoQueryModel that
 * stays null until assigned.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
   public class ApiCondizionePneumaticoQueryModel
   {
      public ApiEsitoNegativoQueryModel EsitoNegativo { get; set; }
      public string Tipo { get; set; } = string.Empty;
   }
}

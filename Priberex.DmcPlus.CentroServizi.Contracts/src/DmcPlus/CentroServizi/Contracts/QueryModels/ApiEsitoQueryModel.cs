/*
 * ApiEsitoQueryModel pairs a Tipo string with two optional nested objects, both null until
 * assigned: an ApiEsitoValoreQueryModel with a Valore and its UnitaMisura, and an
 * ApiEsitoNegativoQueryModel.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
   public class ApiEsitoValoreQueryModel
   {
      public string Valore { get; set; } = string.Empty;
      public string UnitaMisura { get; set; } = string.Empty;
   }

   public class ApiEsitoQueryModel
   {
      public string Tipo { get; set; } = string.Empty;
      public ApiEsitoValoreQueryModel EsitoValore { get; set; }
      public ApiEsitoNegativoQueryModel EsitoNegativo { get; set; }
   }
}

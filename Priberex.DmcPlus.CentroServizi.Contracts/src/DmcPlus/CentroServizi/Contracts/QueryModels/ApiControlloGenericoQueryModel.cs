/*
 * A data-only model: Codice, Nome and the two category strings start empty, Esito starts null, and
 * ProblemiRilevati starts as an empty list, so it can be enumerated without a null check.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
   public class ApiControlloGenericoQueryModel
   {
      public string Codice { get; set; } = string.Empty;
      public string Nome { get; set; } = string.Empty;
      public string CategoriaControllo { get; set; } = string.Empty;
		public string CategoriaLavoro { get; set; } = string.Empty;
		public  ApiEsitoQueryModel Esito { get; set; }
      public List<ApiProblemaRilevatoQueryModel> ProblemiRilevati { get; set; } = new();
   }
}

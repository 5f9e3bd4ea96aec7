/*
 * Holds a Posizione object and two lists that both start empty: one of ApiControlloQueryModel
 * entries and one of ApiProblemaRilevatoQueryModel entries. Each ApiControlloQueryModel carries a
 * Codice, a TipoEsito string and an optional EsitoNegativo.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
   public class ApiControlloLampadeQueryModel
   {
      public ApiPosizioneQueryModel Posizione { get; set; }
      public List<ApiControlloQueryModel> Controlli { get; set; } = new();
      public List<ApiProblemaRilevatoQueryModel> ProblemiRilevati { get; set; } = new();
   }

    public class ApiControlloQueryModel
    {
        public string Codice { get; set; } = string.Empty;
        public string TipoEsito { get; set; } = string.Empty;
        public ApiEsitoNegativoQueryModel EsitoNegativo { get; set; }
    }
}

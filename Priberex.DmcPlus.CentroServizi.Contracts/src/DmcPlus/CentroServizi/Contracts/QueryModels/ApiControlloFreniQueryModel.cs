/*
 * Three data-only classes. ApiControlloFreniQueryModel nests one
 * ApiEsitoControlloDiscoFrenoQueryModel and one ApiEsitoControlloPastigliaFrenoQueryModel, and
 * each of those may hold its own ApiEsitoNegativoQueryModel. Strings start empty, ProblemiRilevati
 * starts as an empty list, and nested objects start null. Readers must null-check the nested
 * results but can enumerate the list directly.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
   public class ApiControlloFreniQueryModel
   {
      public string PosizionePneumatico { get; set; } = string.Empty;
      public string Tipo { get; set; } = string.Empty;
      public ApiEsitoControlloDiscoFrenoQueryModel EsitoControlloDiscoFreno { get; set; }
      public ApiEsitoControlloPastigliaFrenoQueryModel EsitoControlloPastigliaFreno { get; set; }
      public List<ApiProblemaRilevatoQueryModel> ProblemiRilevati { get; set; } = new();
      /// <summary>
      /// Nullable&lt;bool&gt; has three states, so null means no value and is different from false.
      /// </summary>
      public Nullable<bool> InSostituzione { get; set; }
   }

   public class ApiEsitoControlloPastigliaFrenoQueryModel
   {
      public string Tipo { get; set; } = string.Empty;
      /// <summary>
      /// Null when no value was given, which is different from a thickness of 0.
      /// </summary>
      public Nullable<int> SpessoreResiduo { get; set; }
      public ApiEsitoNegativoQueryModel EsitoNegativo { get; set; }
   }

   public class ApiEsitoControlloDiscoFrenoQueryModel
   {
      public string Tipo { get; set; } = string.Empty;
      public ApiEsitoNegativoQueryModel EsitoNegativo { get; set; }
   }
}

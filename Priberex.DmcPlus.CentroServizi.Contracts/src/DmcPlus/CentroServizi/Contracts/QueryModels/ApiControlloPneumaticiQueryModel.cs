/*
 * ApiControlloPneumaticiQueryModel holds two lists that start empty, one of
 * ApiControlloPneumaticoInUsoQueryModel entries and one of
 * ApiControlloPneumaticoSmontatoQueryModel entries. The second type derives from the first, so
 * entries in both lists share the Misura, Usura, condition, brand and problem members. Smontato
 * entries add Destinazione and TipoCerchio. The nested Misura, Usura and condition objects start
 * null.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
   public class ApiControlloPneumaticiQueryModel
   {
      public List<ApiControlloPneumaticoInUsoQueryModel> ControlliPneumaticiInUso { get; set; } = new();
      public List<ApiControlloPneumaticoSmontatoQueryModel> ControlliPneumaticiSmontati { get; set; } = new();
   }

   public class ApiControlloPneumaticoInUsoQueryModel
   {
      public ApiMisuraQueryModel Misura { get; set; }
      public ApiCondizioneValvolaElettronicaQueryModel CondizioneValvolaElettronica { get; set; }
      public string Posizione { get; set; } = string.Empty;
      public ApiUsuraDmcQuerModel Usura { get; set; }
      /// <summary>
      /// A non-nullable decimal, so it reads 0 when not set, unlike the nullable values inside
      /// Usura.
      /// </summary>
      public decimal ProfonditaCodolatura { get; set; }
      public string Marca { get; set; } = string.Empty;
      public string Modello { get; set; } = string.Empty;
      public string Categoria { get; set; } = string.Empty;
      public string Dot { get; set; } = string.Empty;
      public ApiCondizionePneumaticoQueryModel CondizionePneumatico { get; set; }
      public List<ApiProblemaRilevatoQueryModel> ProblemiRilevati { get; set; } = new();
   }

   public class ApiControlloPneumaticoSmontatoQueryModel : ApiControlloPneumaticoInUsoQueryModel
   {
      public string Destinazione { get; set; } = string.Empty;
      public string TipoCerchio { get; set; } = string.Empty;
   }
}

/*
 * The first three strings default to empty. The last three have no initializer and stay null until
 * set, so consumers must allow null for them.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
   public class ApiProblemaRilevatoQueryModel
   {
      public string Posizione { get; set; } = string.Empty;
      public string Descrizione { get; set; } = string.Empty;
      public string Risposta { get; set; } = string.Empty;
      public string DescrizioneTipologiaControllo { get; set; }
      public string CodiceControllo { get; set; }
      public string DescrizionePosizioneControllo { get; set; }
    }
}

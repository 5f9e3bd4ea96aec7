namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
   /// <summary>
   /// A lamp position given by code and description, both empty until set.
   /// </summary>
   public class ApiPosizioneQueryModel
   {
      public string Codice { get; set; } = string.Empty;
      public string Descrizione { get; set; } = string.Empty;
   }
}

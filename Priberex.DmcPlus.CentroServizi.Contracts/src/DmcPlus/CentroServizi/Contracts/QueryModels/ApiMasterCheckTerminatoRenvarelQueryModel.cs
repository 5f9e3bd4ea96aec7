/*
 * A root data model that gathers identifiers, Veicolo, Km, dates and four groups of checks into
 * one object. ControlliPneumatici and Veicolo start null, while the three check lists start empty.
 * A consumer must null-check the first two but can enumerate the lists directly.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
   public class ApiMasterCheckTerminatoDmcQueryModel
   {
      public string SchedaLavoroDmcId { get; set; } = string.Empty;
      public string SchedaLavoroCrmId { get; set; } = string.Empty;
      public string MasterCheckDmcId { get; set; } = string.Empty;
      public string CodiceCentro { get; set; } = string.Empty;
      public VeicoloDmcQueryModel Veicolo { get; set; }
      public Nullable<int> Km { get; set; }
        public Nullable<DateTime> DataImmatricolazione { get; set; }
        public Nullable<DateTime> DataProssimaRevisione { get; set; }

      /// <summary>
      /// Unlike the nullable dates above, this is a plain DateTime, so an unset value reads as
      /// DateTime.MinValue.
      /// </summary>
      public DateTime DataTermineSchedaLavoro { get; set; }
      
      public ApiControlloPneumaticiQueryModel ControlliPneumatici { get; set; }
      public List<ApiControlloFreniQueryModel> ControlliFreni { get; set; } = new();
      public List<ApiControlloLampadeQueryModel> ControlliLampade { get; set; } = new();
      public List<ApiControlloGenericoQueryModel> ControlliGenerici { get; set; } = new();
     
   }
}

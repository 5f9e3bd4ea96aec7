/*
 * Diametro, Rapporto, Larghezza and IndiceCarico are nullable ints, so a missing value stays null
 * instead of 0. IndiceVelocita is a string that defaults to empty.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
   public class ApiMisuraQueryModel
   {
      public Nullable<int> Diametro { get; set; }
      public Nullable<int> Rapporto { get; set; }
      public Nullable<int> Larghezza { get; set; }
      public Nullable<int> IndiceCarico { get; set; }
      public string IndiceVelocita { get; set; } = string.Empty;
   }
}

/*
 * Three nullable decimals, Centro, Esterno and Interno, each null until assigned.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
   public class ApiUsuraDmcQuerModel
   {
      public Nullable<decimal> Centro { get; set; }
      public Nullable<decimal> Esterno { get; set; }
      public Nullable<decimal> Interno { get; set; }
   }
}

/*
 * DataAppuntamento is a plain DateTime. DataRestituzione, PonteAssegnato and AddettoAssegnato are
 * nullable and may be absent.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public class Appuntamento
{
   public DateTime DataAppuntamento { get; set; }
    public Nullable <DateTime> DataRestituzione { get; set; }
    public string? PonteAssegnato { get; set; }
   public string? AddettoAssegnato { get; set; }
}

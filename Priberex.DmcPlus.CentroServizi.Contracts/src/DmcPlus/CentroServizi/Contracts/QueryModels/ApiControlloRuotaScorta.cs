/*
 * Declares a class with no members, so its instances carry no data.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
    public class ApiControlloRuotaScorta
    {
    }
}

namespace Priberex.ElroZa.CentroServizi.Contracts.QueryModels
{
    /// <summary>
    /// This type declares no members.
    /// </summary>
    public class ApiControlloRuotaScorta
    {
    }
}

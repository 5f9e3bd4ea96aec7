namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// A tyre sold by a job.
/// </summary>
public class PneumaticoVenduto : PneumaticoBase
{
}

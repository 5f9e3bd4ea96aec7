namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// A removed tyre sent for disposal, with its DOT.
/// </summary>
public class PneumaticoSmaltito : PneumaticoBase
{
	public string? Dot { get; set; }
}

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// A tyre kept in storage, with its rim type code and where it is stored.
/// </summary>
public class PneumaticoInDeposito : PneumaticoConPosizioneUsura
{
	public string? TipoCerchio { get; set; }
	public string? Ubicazione { get; set; }
}

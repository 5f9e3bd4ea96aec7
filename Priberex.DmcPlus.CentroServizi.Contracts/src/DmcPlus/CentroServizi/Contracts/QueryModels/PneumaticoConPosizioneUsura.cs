namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// A tyre with its position code, DOT and the tread depth in mm at the inner, centre and outer
/// point; a depth not read stays null.
/// </summary>
public class PneumaticoConPosizioneUsura : PneumaticoBase
{
	public string? Posizione { get; set; }
	public string? Dot { get; set; }
	public decimal? MmInterno { get; set; }
	public decimal? MmCentro { get; set; }
	public decimal? MmEsterno { get; set; }
}

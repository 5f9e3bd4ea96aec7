namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// Brand, model, season and size of a tyre, as exchanged with the external system. The size
/// fields stay null when unknown.
/// </summary>
public class PneumaticoBase
{
	public string Marca { get; set; } = string.Empty;
	public string? Modello { get; set; }
	public string? Categoria { get; set; }
	public string? Cai { get; set; }
	public int? Larghezza { get; set; }
	public int? Rapporto { get; set; }
	public int? Diametro { get; set; }
	public int? IndiceCarico { get; set; }
	public string? IndiceVelocita { get; set; }
}

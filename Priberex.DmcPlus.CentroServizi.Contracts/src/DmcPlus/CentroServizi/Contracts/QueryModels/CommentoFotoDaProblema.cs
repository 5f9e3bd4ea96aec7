namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// Comment and photos recorded with a detected problem; empty when there are none.
/// </summary>
public class CommentoFotoDaProblema
{
	public string Commento { get; set; } = string.Empty;
	public string Foto { get; set; } = string.Empty;
	public IEnumerable<Guid> ListaFoto { get; set; } = Enumerable.Empty<Guid>();
}

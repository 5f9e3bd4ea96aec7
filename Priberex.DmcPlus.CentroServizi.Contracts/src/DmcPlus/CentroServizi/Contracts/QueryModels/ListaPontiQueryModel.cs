namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// One lift of the list; Stato holds the state's description.
/// </summary>
public class ListaPontiQueryModel
{
	public Guid Id { get; set; }
	public string Nome { get; set; } = default!;
	public string Stato { get; set; } = default!;
}

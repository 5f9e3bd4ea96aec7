namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// Detail of a lift; Stato holds the state's code.
/// </summary>
public class DettaglioPonte
{
	public Guid Id { get; set; }
	public string Nome { get; set; } = default!;
	public string Stato { get; set; } = default!;
}

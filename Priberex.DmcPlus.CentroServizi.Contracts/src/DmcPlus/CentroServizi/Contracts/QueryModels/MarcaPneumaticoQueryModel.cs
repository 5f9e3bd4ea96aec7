namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// A tyre brand, by id and name.
/// </summary>
public class MarcaPneumaticoQueryModel
{
	public Guid Id { get; set; }
	public string Nome { get; set; } = default!;
}

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// Tyre season given by code and description, both unset until assigned.
/// </summary>
public class CategoriaPneumaticoQueryModel
{
	public string Codice { get; set; } = default!;
	public string Descrizione { get; set; } = default!;
}

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// Address, contacts and names of a centre, with the company name of its owner. Every field is
/// a plain string, left null until set.
/// </summary>
public class CentroQueryModel
{
	public string Cap { get; set; } = default!;
	public string Comune { get; set; } = default!;
	public string Indirizzo { get; set; } = default!;
	public string Localita { get; set; } = default!;
	public string Nazione { get; set; } = default!;
	public string NumeroCivico { get; set; } = default!;
	public string Provincia { get; set; } = default!;
	public string Email { get; set; } = default!;
	public string Telefono { get; set; } = default!;
	public string TestoIntroduttivoRecensioniGoogle { get; set; } = default!;
	public string LinkRecensioniGoogle { get; set; } = default!;
	public string NomeCentro { get; set; } = default!;
	public string NomeBreveCentro { get; set; } = default!;
	public string RagioneSociale { get; set; } = default!;
}

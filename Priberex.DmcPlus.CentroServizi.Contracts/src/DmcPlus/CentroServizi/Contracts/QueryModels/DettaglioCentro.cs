/*
 * Mutable query model for a centre. It holds three required identification strings, optional
 * address, contact, ERP and SMS fields, and review-link settings.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public class DettaglioCentro
{
	public Guid Id { get; set; }

	/// <summary>
	/// The null! initialiser only silences the compiler's nullable warning. The property still
	/// holds null until it is assigned, and the same applies to NomeCentro and NomeBreveCentro.
	/// </summary>
	public string CodiceCentro { get; set; } = null!;

	public string NomeCentro { get; set; } = null!;

	public string NomeBreveCentro { get; set; } = null!;

	public string? CodiceProprieta { get; set; }

	public string? Indirizzo { get; set; }

	public string? NumeroCivico { get; set; }

	public string? Cap { get; set; }

	public string? Localita { get; set; }

	public string? Comune { get; set; }

	public string? Provincia { get; set; }

	public string? Nazione { get; set; }

	public string? Email { get; set; }

	public string? Telefono { get; set; }

	public string? NomeErp { get; set; }

	/// <summary>
	/// Defaults to false when the value is never set.
	/// </summary>
	public bool UsaVersioneLight { get; set; }

	public string? TestoIntroduttivoRecensioniGoogle { get; set; }

	/// <summary>
	/// This is a plain optional string, and nothing here checks that it is a valid URL.
	/// </summary>
	public string? LinkRecensioniGoogle { get; set; }

	public string? AccountSms { get; set; }
}

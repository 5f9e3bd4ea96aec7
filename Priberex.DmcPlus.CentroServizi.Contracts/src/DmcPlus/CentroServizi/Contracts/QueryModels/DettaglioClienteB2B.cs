/*
 * Mutable query model for a business customer. It has a required RagioneSociale, optional tax,
 * contact and address fields, a separate group of Referente contact fields, and an optional
 * IdTemplateMasterCheck.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public class DettaglioClienteB2B
{
	public Guid Id { get; set; }

	/// <summary>
	/// Declared non-nullable, but null! leaves it null until it is assigned.
	/// </summary>
	public string RagioneSociale { get; set; } = null!;

	public string? PartitaIva { get; set; }

	public string? Cellulare { get; set; }

	public string? Telefono { get; set; }

	public string? Cap { get; set; }

	public string? Comune { get; set; }

	public string? Email { get; set; }

	public string? Indirizzo { get; set; }

	public string? Provincia { get; set; }

	public string? Nazione { get; set; }

	/// <summary>
	/// The Referente fields are kept apart from the company's own Telefono, Cellulare and Email and
	/// do not replace them.
	/// </summary>
	public string? ReferenteRuolo { get; set; }

	public string? ReferenteNome { get; set; }

	public string? ReferenteCognome { get; set; }

	public string? ReferenteCellulare { get; set; }

	public string? ReferenteTelefono { get; set; }

	public string? ReferenteEmail { get; set; }

	public Guid? IdTemplateMasterCheck { get; set; }
}

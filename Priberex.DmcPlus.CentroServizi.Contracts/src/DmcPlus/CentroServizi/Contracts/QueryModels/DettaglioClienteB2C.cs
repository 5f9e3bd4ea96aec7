/*
 * Mutable query model for a private customer. Unlike DettaglioClienteB2B, every text field here is
 * nullable, names included, so no field is required.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public class DettaglioClienteB2C
{
	public Guid Id { get; set; }

	public string? Nome { get; set; }

	public string? Cognome { get; set; }

	public string? Cellulare { get; set; }

	public string? Telefono { get; set; }

	public string? Cap { get; set; }

	public string? Comune { get; set; }

	public string? Email { get; set; }

	public string? Indirizzo { get; set; }

	public string? Provincia { get; set; }

	public string? Nazione { get; set; }

	/// <summary>
	/// Null when the value is unset.
	/// </summary>
	public Guid? IdTemplateMasterCheck { get; set; }
}

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// Company data of a business customer, as exchanged with the external system. Referente stays
/// null when the customer has no contact person.
/// </summary>
public class AnagraficaClienteB2B
{
	public string? RagioneSociale { get; set; }
	public string? PartitaIva { get; set; }
	public string? Cellulare { get; set; }
	public string? Telefono { get; set; }
	public string? Email { get; set; }
	public string? Indirizzo { get; set; }
	public string? Cap { get; set; }
	public string? Comune { get; set; }
	public string? Provincia { get; set; }
	public string? Nazione { get; set; }
	public ReferenteClienteB2B? Referente { get; set; }
}

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// Fleet manager of a vehicle, as exchanged with the external system.
/// </summary>
public class AnagraficaGestore
{
	public string? RagioneSociale { get; set; }
	public string? PartitaIva { get; set; }
	public string? Nome { get; set; }
	public string? Cognome { get; set; }
	public string? Email { get; set; }
	public string? Telefono { get; set; }
	public string? Cellulare { get; set; }
}

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// Personal data of a private customer, as exchanged with the external system. Only strings,
/// none of them validated here.
/// </summary>
public class AnagraficaClienteB2C
{
	public string? Nome { get; set; }
	public string? Cognome { get; set; }
	public string? Cellulare { get; set; }
	public string? Telefono { get; set; }
	public string? Email { get; set; }
	public string? Indirizzo { get; set; }
	public string? Cap { get; set; }
	public string? Comune { get; set; }
	public string? Provincia { get; set; }
	public string? Nazione { get; set; }
}

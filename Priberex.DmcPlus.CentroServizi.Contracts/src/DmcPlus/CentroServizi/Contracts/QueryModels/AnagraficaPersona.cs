namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// Driver of a vehicle, as exchanged with the external system.
/// </summary>
public class AnagraficaPersona
{
	public string? Nome { get; set; }
	public string? Cognome { get; set; }
	public string? Email { get; set; }
	public string? Telefono { get; set; }
}

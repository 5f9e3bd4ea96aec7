namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// Customer as read from the external system. Only one of ClienteB2C and ClienteB2B is set,
/// according to TipoCliente.
/// </summary>
public class ClienteDmcQueryModel
{
	public Identificativo Identificativo { get; set; } = default!;
	public string CodiceCentro { get; set; } = default!;
	public string TipoCliente { get; set; } = default!;
	public bool? Privacy { get; set; }
	public DateTime? DataSottoscrizionePrivacy { get; set; }
	public DateTime DataUltimaModifica { get; set; }
	public AnagraficaClienteB2C? ClienteB2C { get; set; }
	public AnagraficaClienteB2B? ClienteB2B { get; set; }
}

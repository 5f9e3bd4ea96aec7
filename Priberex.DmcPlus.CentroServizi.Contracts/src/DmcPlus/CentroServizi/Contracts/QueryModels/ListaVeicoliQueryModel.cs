namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// One vehicle of the list, with the names of its customer, driver and fleet manager.
/// </summary>
public class ListaVeicoliQueryModel
{
	public Guid Id { get; set; }
	public string Targa { get; set; } = default!;
	public string Marca { get; set; } = default!;
	public string Modello { get; set; } = default!;
	public string Tipo { get; set; } = default!;
	public string DescrizioneTipo { get; set; } = default!;
	public Guid IdCliente { get; set; }
	public string TipoCliente { get; set; } = default!;
	public string DenominazioneCliente { get; set; } = default!;
	public string DenominazioneDriver { get; set; } = default!;
	public string DenominazioneGestore { get; set; } = default!;
}

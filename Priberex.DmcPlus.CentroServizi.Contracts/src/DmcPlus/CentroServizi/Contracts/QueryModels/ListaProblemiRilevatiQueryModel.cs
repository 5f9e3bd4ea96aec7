namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// The problems detected on a job sheet, with the customer notes.
/// </summary>
public class ListaProblemiRilevatiQueryModel
{
	public string Note { get; set; } = default!;
	public IEnumerable<DettaglioProblemaRilevato> ProblemiRilevati { get; set; } = default!;
}

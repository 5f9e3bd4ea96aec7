/*
 * Read model of a work sheet that nests vehicle and customer models and carries creation,
 * last-change, completion and cancellation timestamps. Stato starts as "I" and Cancellata as
 * false, while the reference members initialised with default! start null despite being
 * non-nullable, so they must be assigned before use.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public class SchedaLavoroDmcQueryModel
{
	public Identificativo Identificativo { get; set; } = default!;
	public string Stato { get; set; } = "I";
	public VeicoloDmcQueryModel Veicolo { get; set; } = default!;
	public ClienteDmcQueryModel Cliente { get; set; } = default!;
	public DateTime DataUltimaModifica { get; set; }
	public string CodiceCentro { get; set; } = default!;
	public DateTime DataCreazione { get; set; }
	public DateTime? DataTermine { get; set; }
	public string? NoteInterne { get; set; }
	public string? NoteCliente { get; set; }
	public DateTime? DataProssimaRevisione { get; set; }
	public int? Km { get; set; }
	public string? NumeroChiave { get; set; }
	public Appuntamento? Appuntamento { get; set; }
	public bool Cancellata { get; set; } = false;
	public DateTime? DataCancellazione { get; set; }
}

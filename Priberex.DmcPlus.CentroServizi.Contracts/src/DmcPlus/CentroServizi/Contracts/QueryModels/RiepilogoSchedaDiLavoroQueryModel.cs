/*
 * Flat read model summarising a work sheet: vehicle, appointment and return slots, customer,
 * works, assigned staff and bay, detected-problem counts, pending operations and attachments.
 * Every member is a plain settable property except two computed flags that are worked out from
 * other properties on each read. Non-nullable strings start as empty strings and the works
 * description list as an empty list, so a freshly built instance holds no nulls in those members.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public class RiepilogoSchedaDiLavoroQueryModel
{
	public Guid Id { get; set; }
	public bool OrigineErp { get; set; }
	public string CodiceStato { get; set; } = string.Empty;
	public string? Targa { get; set; }
	public Guid? IdVeicolo { get; set; }
	public string? TipoVeicolo { get; set; }
	public string? Marca { get; set; }
	public string? Modello { get; set; }
	public int? KilometriAttuali { get; set; }
	public NodaTime.LocalDate? DataAppuntemento { get; set; }
	public NodaTime.LocalTime? OraAppuntamento { get; set; }
	public NodaTime.LocalDate? DataRestituzione { get; set; }
	public NodaTime.LocalTime? OraRestituzione { get; set; }
	public Guid IdCliente { get; set; }
	public string DenominazioneCliente { get; set; } = string.Empty;
	public string TipoCliente { get; set; } = string.Empty;
	public IEnumerable<string> DescrizioniLavori { get; set; } = new List<string>();
	public int NumeroLavori { get; set; }
	public int NumeroLavoriModificati { get; set; }
	public string? NoteCliente { get; set; }
	public string? NumeroChiave { get; set; }
	public string? AccettazioneCliente { get; set; }
	public bool InformativaPrivacyComunicata { get; set; }
	public NodaTime.LocalDateTime? DataAccettazioneLavori { get; set; }
	public bool RichiediAccettazioneInformativaPrivacy { get; set; }
	public bool RichiediAccettazioneLavori { get; set; }
	public string? NomeAddettoAssegnato { get; set; }
	public string? CognomeAddettoAssegnato { get; set; }
	public string? PonteAssegnato { get; set; }

	public int NumeroProblemiRilevati { get; set; }
	public int NumeroProblemiRilevatiDaGestire { get; set; }
	public int NumeroProblemiRilevatiGestiti { get; set; }
	public bool Vendita { get; set; }
	public bool VenditaGestita { get; set; }
	public bool CambioStagionale { get; set; }
	public bool CambioStagionaleGestito { get; set; }
	public bool LavoriEPneumaticiInSolaLettura { get; set; }
	public bool VersioneLight { get; set; }

	public long NumeroAllegati { get; set; }

	/// <summary>
	/// True when a sale or a seasonal change is flagged but not yet handled; for example Vendita
	/// true with VenditaGestita false gives true whatever the seasonal flags hold, while both pairs
	/// handled gives false.
	/// </summary>
	public bool OperazioniDaGestire => (Vendita && !VenditaGestita) || (CambioStagionale && !CambioStagionaleGestito);
	/// <summary>
	/// Signature is inferred only from DataAccettazioneLavori having a value;
	/// RichiediAccettazioneLavori is not consulted here.
	/// </summary>
	public bool AccettazioneLavoriFirmata => DataAccettazioneLavori.HasValue;
}

/*
 * Mutable query model for one record keyed by IdSchedaDiLavoro. It holds separate nullable date
 * and time parts for the appointment and the return, optional assigned ids, and a list of SMS
 * notification configurations.
 */
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public class DettaglioAppuntamento
{
	public Guid IdSchedaDiLavoro { get; set; }

	/// <summary>
	/// The date and the time are separate nullable NodaTime values, so either one can be set
	/// without the other.
	/// </summary>
	public LocalDate? DataAppuntamento { get; set; }

	public LocalTime? OraAppuntamento { get; set; }

	public LocalDate? DataRestituzione { get; set; }

	public LocalTime? OraRestituzione { get; set; }

	public Guid? IdAddettoAssegnato { get; set; }

	public Guid? IdPonteAssegnato { get; set; }

	public Guid? IdTemplateMasterCheck { get; set; }

	public bool NuovoAppuntamento { get; set; }

	public string? AccettazioneCliente { get; set; }

	public string? DescrizioneAccettazioneCliente { get; set; }

	public string? NumeroChiave { get; set; }

	/// <summary>
	/// Defaults to an empty sequence, so callers can enumerate it without checking for null.
	/// </summary>
	public IEnumerable<DettaglioConfigurazioneNotificaSms> ConfigurazioniNotificheSms { get; set; } = Enumerable.Empty<DettaglioConfigurazioneNotificaSms>();
}

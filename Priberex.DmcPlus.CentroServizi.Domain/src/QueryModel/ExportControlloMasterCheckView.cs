/*
 * One export row per control of a master check, linking the centro, master check, scheda di lavoro
 * and control identities with appointment and closing dates, the outcome, tyre, brake and lamp
 * checks, and the problem details.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

public class ExportControlloMasterCheckView
{
	public Identity Id { get; init; }
	public Identity IdCentro { get; init; }
	public LocalDate? DataAppuntamento { get; init; }
	public LocalDate? DataChiusura { get; init; }
	public Identity IdControlloMasterCheck { get; init; }
	public Identity IdMasterCheck { get; init; }
	public Identity IdSchedaDiLavoro { get; init; }
	public string CodiceControllo { get; init; }
	public string DescrizioneControllo { get; init; }
	/// <summary>
	/// The outcome starts as Nothing rather than null, so a control with no recorded outcome reads
	/// as empty.
	/// </summary>
	public Maybe<EsitoControlloMasterCheck> EsitoControllo { get; init; } = new Nothing<EsitoControlloMasterCheck>();
	public ControlloPneumatici ControlloPneumatici { get; init; }
	public ControlloFreni ControlloFreni { get; init; }
	public ControlloLampade ControlloLampade { get; init; }
	/// <summary>
	/// NonComunicato is used when no answer to a detected problem is set.
	/// </summary>
	public TipoRispostaProblemaRilevato RispostaProblemaRilevato { get; init; } = TipoRispostaProblemaRilevato.NonComunicato;
	public string CodiceControlloProblema { get; init; }
	/// <summary>
	/// The problem position starts as Nothing, while the other reference fields and strings have no
	/// default.
	/// </summary>
	public Maybe<PosizioneProblema> PosizioneProblema { get; init; } = new Nothing<PosizioneProblema>();
	public string ValidatoDa { get; init; }
}

/*
 * Flattened export record of a scheda di lavoro with its master check. It holds centro, cliente
 * and veicolo data next to dates, kilometre readings and the names of those who created, closed,
 * validated and delivered it. Contact data appears only as two booleans saying whether phone and
 * email are filled. Most properties are init-only; IdProprieta and IdCentro have setters, so they
 * can be assigned after construction.
 */
using System.Collections.Generic;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

public class ExportSchedaDiLavoroMasterCheckView
{
	public Identity Id { get; init; }
	public bool VersioneLight { get; init; }
	public string NomeTemplateMasterCheck { get; init; }
	public StatoSchedaDiLavoro Stato { get; init; }
	public Identity IdProprieta { get; set; }
	public Identity IdCentro { get; set; }
	public CodiceCentro CodiceCentro { get; init; }
	public string NomeCentro { get; init; }
	public string ComuneCentro { get; init; }
	public string ProvinciaCentro { get; init; }
	/// <summary>
	/// Creation and last-change dates are always present, while the appointment date and time and
	/// the closing date are nullable.
	/// </summary>
	public LocalDate DataCreazione { get; init; }
	public LocalDate DataUltimaModifica { get; init; }
	public LocalDate? DataAppuntamento { get; init; }
	public LocalTime? OraAppuntamento { get; init; }
	public LocalDate? DataChiusura { get; init; }
	public Identity IdCliente { get; init; }
	public string IdClienteCrm { get; init; }
	public string IdClienteErp { get; init; }
	public TipoCliente TipoCliente { get; init; }
	public string RagioneSociale { get; init; }
	public string Cognome { get; init; }
	public string Nome { get; init; }
	public bool TelefonoValorizzato { get; init; }
	public bool EmailValorizzata { get; init; }
	public string Privacy { get; init; }
	public Identity IdVeicolo { get; init; }
	public string IdVeicoloCrm { get; init; }
	public string IdVeicoloErp { get; init; }
	public Targa Targa { get; init; }
	public string Marca { get; init; }
	public string Modello { get; init; }
	public bool RichiamoPerInversione { get; init; }
	/// <summary>
	/// Next revision month, current km and yearly km are Maybe values that start as Nothing when
	/// unknown.
	/// </summary>
	public Maybe<YearMonth> DataProssimaRevisione { get; init; } = new Nothing<YearMonth>();
	public Maybe<Kilometri> ChilometriAttuali { get; init; } = new Nothing<Kilometri>();
	public string LivelloConsumoFreni { get; init; }
	public Maybe<Kilometri> ChilometriPercorrenzaAnnui { get; init; } = new Nothing<Kilometri>();
	public string CreataDa { get; init; }
	public string TerminataDa { get; init; }
	public string PrimaValidazioneDa { get; init; }
	public string UltimaValidazioneDa { get; init; }
	public string ValidazioneKmDa { get; init; }
	/// <summary>
	/// Starts as an empty list, so adding sent SMS types needs no null check; most other reference
	/// fields have no default.
	/// </summary>
	public List<string> TipiNotificheSmsInviate { get; init; } = new();
	public string InConsegnaDa { get; init; }
}

/*
 * Flat read model for exporting a work sheet, combining its state, dates, centre, customer,
 * vehicle and creator data in one object, presumably filled by a query layer. All properties are
 * init-only except IdProprieta and IdCentro, which have public setters and can be reassigned after
 * construction. String properties and Identity values have no initializer, so they stay at their
 * default unless set.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

public class ExportSchedaDiLavoroOrdineDiLavoroView
{
    /// <summary>
    /// Parameterless constructor so the object can be built with object-initializer syntax.
    /// </summary>
    public ExportSchedaDiLavoroOrdineDiLavoroView()
    {
    }

    public Identity Id { get; init; }

    public string NomeTemplateMasterCheck { get; init; }

    public StatoSchedaDiLavoro Stato { get; init; }

    /// <summary>
    /// Settable rather than init-only, so code holding the instance can overwrite it later.
    /// </summary>
    public Identity IdProprieta { get; set; }

    public Identity IdCentro { get; set; }

    public CodiceCentro CodiceCentro { get; init; }

    public string NomeCentro { get; init; }

    public NodaTime.LocalDate DataCreazione { get; init; }

    public NodaTime.LocalDate DataUltimaModifica { get; init; }
    
    public NodaTime.LocalDate? DataAppuntamento { get; init; }

    public NodaTime.LocalTime? OraAppuntamento { get; init; }
    
    public NodaTime.LocalDate? DataChiusura { get; init; }
    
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

    public string LivelloConsumoFreni { get; init; }

    /// <summary>
    /// Optional readings default to an empty Nothing value instead of null, so consumers can read
    /// them without null checks.
    /// </summary>
    public Maybe<NodaTime.YearMonth> DataProssimaRevisione { get; init; } = new Nothing<NodaTime.YearMonth>();

    public Maybe<Kilometri> ChilometriAttuali { get; init; } = new Nothing<Kilometri>();

    public Maybe<Kilometri> ChilometriPercorrenzaAnnui { get; init; } = new Nothing<Kilometri>();
    
    public string CreataDa { get; init; }
    
    public string TerminataDa { get; init; }

    /// <summary>
    /// Starts as an empty list, never null.
    /// </summary>
    public List<string> TipiNotificheSmsInviate { get; init; } = [];
}

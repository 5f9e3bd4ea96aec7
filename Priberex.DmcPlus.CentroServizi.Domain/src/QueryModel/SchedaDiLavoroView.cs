/*
 * Carries a work card as a flat, init-only row that combines customer, vehicle, appointment,
 * return and job data with counts and assignment lists. Optional values use two styles: some are
 * Maybe with Nothing defaults, others are nullable types such as LocalDate?, LocalTime? and
 * string?. A consumer must therefore check each property in its own way. Appointment and return
 * dates are kept apart from their times.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

public class SchedaDiLavoroView
{
    public bool                                 Deleted                     { get; init; }
    public bool                                 OrigineErp                  { get; init; }
    public Identity                             Id                          { get; init; } = Identity.Empty;
    public Identity                             IdCentro                    { get; init; } = Identity.Empty;
    /// <summary>
    /// Stato defaults to Inserita and TipoCliente below to B2C, so an initializer that omits them
    /// yields those values, not an unset state.
    /// </summary>
    public StatoSchedaDiLavoro                  Stato                       { get; init; } = StatoSchedaDiLavoro.Inserita;
    public string                               DenominazioneCliente        { get; init; } = string.Empty;
    public Identity                             IdCliente                   { get; init; } = Identity.Empty;
    public TipoCliente                          TipoCliente                 { get; init; } = TipoCliente.B2C;
    public Maybe<Identity>                      IdVeicolo                   { get; init; } = Maybe.Nothing<Identity>();
    public string                               DescrizioneVeicolo          { get; init; } = string.Empty;
    public Maybe<Kilometri>                     KilometriAttuali            { get; init; } = Maybe.Nothing<Kilometri>();
    public Maybe<Note>                          NoteCliente                 { get; init; } = Maybe.Nothing<Note>();
    public Maybe<TipoAccettazioneCliente>       AccettazioneCliente         { get; init; } = Maybe.Nothing<TipoAccettazioneCliente>();
    /// <summary>
    /// The date and the time are separate nullable fields and either can be null on its own, so
    /// code combining them must handle each case.
    /// </summary>
    public LocalDate? DataAppuntamento         { get; init; }
    public LocalTime? OraAppuntamento          { get; init; }
    public LocalDate? DataRestituzione         { get; init; }
    public LocalTime? OraRestituzione          { get; init; }
    public LocalDateTime? DataTermine           { get; init; }
    public Maybe<Instant>                       DataCancellazione           { get; init; } = Maybe.Nothing<Instant>();
    public string? Targa { get; init; }
    public string? TipoVeicolo { get; init; }
    public Maybe<InformazioniVeicolo>           InformazioniVeicolo         { get; init; } = Maybe.Nothing<InformazioniVeicolo>();
    /// <summary>
    /// DescrizioniLavori holds the descriptions as a sequence, while DescrizioneLavori below is a
    /// single string; nothing here keeps the two in step.
    /// </summary>
    public IEnumerable<string>                  DescrizioniLavori           { get; init; } = new List<string>();
    public string                               DescrizioneLavori           { get; init; } = string.Empty;

    /// <summary>
    /// Each Guid list defaults to a new empty list per instance, so the default lists are not
    /// shared and callers can add to them without a null check. The lists stay mutable even though
    /// the properties themselves are init-only.
    /// </summary>
    public List<Guid>                           IdsAddettiAssegnatiLavori   { get; init; } = new();
    public List<Guid>                           IdsAddettiEsecuzioneLavori  { get; init; } = new();
    public List<Guid>                           IdsAddettiAssegnatiLavoriAggiuntiDalTecnico { get; init; } = new();
    public List<Guid>                           IdsAddettiEsecuzioneLavoriAggiuntiDalTecnico { get; init; } = new();
    public List<Guid>                           IdsAddettiAssegnatiLavoriAddizionali  { get; init; } = new();
    public List<Guid>                           IdsAddettiEsecuzioneLavoriAddizionali { get; init; } = new();
    public List<Guid>                           IdsPontiAssegnatiLavori     { get; init; } = new();
    public List<Guid>                           IdsPontiAssegnatiLavoriAggiuntiDalTecnico { get; init; } = new();
    public List<Guid>                           IdsPontiAssegnatiLavoriAddizionali    { get; init; } = new();

    /// <summary>
    /// The counts are plain ints that default to zero. Nothing here ties
    /// NumeroProblemiRilevatiDaGestire plus NumeroProblemiRilevatiGestiti to
    /// NumeroProblemiRilevati.
    /// </summary>
    public int                                  NumeroLavori                { get; init; }
    public int                                  NumeroLavoriModificati      { get; init; }
    public int NumeroProblemiRilevati      { get; init; }
    public int NumeroProblemiRilevatiDaGestire { get; init; }
    public int NumeroProblemiRilevatiGestiti   { get; init; }
    /// <summary>
    /// NumeroChiave is a nullable string here, whereas SchedaDiLavoroApiView holds it as a
    /// Maybe&lt;string&gt; with a setter.
    /// </summary>
    public string?                              NumeroChiave                { get; init; }
    /// <summary>
    /// NumeroAllegati is a long, unlike the int counts above.
    /// </summary>
    public long                                 NumeroAllegati              { get; init; }
    public bool                                 Vendita                     { get; init; }
    public bool                                 VenditaGestita              { get; init; }
    public bool                                 CambioStagionale            { get; init; }
    public bool                                 CambioStagionaleGestito     { get; init; }
    public bool                                 LavoriEPneumaticiInSolaLettura              { get; init; }
    public bool                                 InformativaPrivacyComunicata { get; init; }
    public bool                                 VersioneLight { get; init; }
    public LocalDateTime? DataAccettazioneLavori { get; init; }
    public bool                                 RichiediAccettazioneInformativaPrivacy { get; init; }
    public bool                                 RichiediAccettazioneLavori              { get; init; }
    /// <summary>
    /// The single assigned Addetto and Ponte appear as nullable ids with nullable name text beside
    /// them. They are set independently of the Ids lists above.
    /// </summary>
    public Guid? IdAddettoAssegnato       { get; init; }
    public string? NomeAddettoAssegnato     { get; init; }
    public string? CognomeAddettoAssegnato  { get; init; }
    public Guid? IdPonteAssegnato         { get; init; }
    public string? PonteAssegnato           { get; init; }
}

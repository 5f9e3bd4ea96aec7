/*
 * Carries a work card's header: identities, state, external codes with their versions, timestamps
 * and optional notes, kilometres, revision month and appointment. Dates use NodaTime types, with
 * Instant for moments and YearMonth for the month-only revision date.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

public class SchedaDiLavoroApiView
{
    public bool                                 Deleted                     { get; init; }
    public Identity  Id                   { get; init; } = Identity.Empty;
    public Identity  IdCentro             { get; init; } = Identity.Empty;
    public Identity  IdCliente            { get; init; } = Identity.Empty;
    public Maybe<Identity>                      IdVeicolo                   { get; init; } = Maybe.Nothing<Identity>();
    public Maybe<Instant>                       DataCancellazione           { get; init; } = Maybe.Nothing<Instant>();
    public StatoSchedaDiLavoro                  Stato                       { get; init; } = StatoSchedaDiLavoro.Inserita;
    public string? CodiceCrm              { get; init; }
    public string? CodiceErp              { get; init; }
    /// <summary>
    /// Version is an unsigned counter with no initializer, so it starts at 0. CrmVersion and
    /// ErpVersion are separate nullable strings beside CodiceCrm and CodiceErp.
    /// </summary>
    public ulong                                Version                     { get; init; }
    public string? CrmVersion              { get; init; }
    public string? ErpVersion              { get; init; }
    /// <summary>
    /// DataCreazione and DataUltimaModifica have no initializer, so when left unset they hold the
    /// default Instant, which is the Unix epoch.
    /// </summary>
    public Instant                              DataCreazione               { get; init; }
    public Instant                              DataUltimaModifica          { get; init; }
    /// <summary>
    /// The only property with a public setter, so it can be replaced after construction while the
    /// rest stay fixed.
    /// </summary>
    public Maybe<string>                         NumeroChiave                { get; set; } = Maybe.Nothing<string>();
    public Maybe<Note>                          NoteCliente                 { get; init; } = Maybe.Nothing<Note>();
    public Maybe<Note>                          NoteInterne                 { get; init; } = Maybe.Nothing<Note>();
    public Maybe<Kilometri>                     KilometriAttuali            { get; init; } = Maybe.Nothing<Kilometri>();
    public Maybe<YearMonth>  DataProssimaRevisione       { get; init; } = Maybe.Nothing<YearMonth>();
    public LocalDateTime? DataTermine             { get; init; }
    public Maybe<Appuntamento>                  Appuntamento                { get; init; } = Maybe.Nothing<Appuntamento>();
}

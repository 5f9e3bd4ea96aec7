/*
 * Holds a work card's check data as an init-only snapshot, with its tyre rows nested as
 * MasterCheckSchedaDiLavoroPneumaticoViewModel items. Optional values are wrapped in Maybe and
 * start as Nothing.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

public class MasterCheckSchedaDiLavoroViewModel
{
    public Identity Id                          { get; init; } = Identity.Empty;
    public string   NumeroChiave                { get; init; } = string.Empty;
    public bool     Vendita                     { get; init; }
    public bool     VenditaGestita              { get; init; }
    public bool     CambioStagionale            { get; init; }
    public bool     CambioStagionaleGestito     { get; init; }
    public bool     LavoriEPneumaticiInSolaLettura              { get; init; }
    public Maybe<Identity> IdVeicolo            { get; init; } = Maybe.Nothing<Identity>();
    public Maybe<Kilometri> KilometriAttuali    { get; init; } = Maybe.Nothing<Kilometri>();
    public Maybe<Note> NoteCliente              { get; init; } = Maybe.Nothing<Note>();
    public Maybe<Note> NoteInterne              { get; init; } = Maybe.Nothing<Note>();
    /// <summary>
    /// Defaults to an empty sequence rather than null, so enumerating Pneumatici on an instance
    /// built without tyres yields no items instead of throwing.
    /// </summary>
    public IEnumerable<MasterCheckSchedaDiLavoroPneumaticoViewModel> Pneumatici { get; init; } = Enumerable.Empty<MasterCheckSchedaDiLavoroPneumaticoViewModel>();
}

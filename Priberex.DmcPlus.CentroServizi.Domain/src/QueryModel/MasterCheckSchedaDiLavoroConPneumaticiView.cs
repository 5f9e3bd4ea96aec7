/*
 * Read model that places work sheet fields (vehicle, current kilometres, sale and seasonal change
 * flags, notes, read-only flag) and the fields of one tyre (position, wear, size, DOT,
 * destination, rim, storage, brand) side by side in one flat object. Each enum-like member starts
 * at a neutral default value, and missing readings default to an empty Nothing value.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

public class MasterCheckSchedaDiLavoroConPneumaticiView
{
    public Identity Id { get; init; } = Identity.Empty;

    public Maybe<Identity> IdVeicolo { get; init; } = new Nothing<Identity>();

    public Maybe<Kilometri> KilometriAttuali { get; init; } = new Nothing<Kilometri>();

    /// <summary>
    /// Each request flag is paired with a flag saying whether that request has been handled.
    /// </summary>
    public bool Vendita { get; init; }

    public bool VenditaGestita { get; init; }

    public bool CambioStagionale { get; init; }

    public bool CambioStagionaleGestito { get; init; }

    public Maybe<Note> NoteCliente { get; init; } = new Nothing<Note>();

    public Maybe<Note> NoteInterne { get; init; } = new Nothing<Note>();

    /// <summary>
    /// A single flag covering both jobs and tyres.
    /// </summary>
    public bool LavoriEPneumaticiInSolaLettura { get; init; }

    /// <summary>
    /// Defaults to AnterioreSinistro, so an unset position still reads as a real position.
    /// </summary>
    public PosizionePneumatico Posizione { get; init; } = PosizionePneumatico.AnterioreSinistro;

    public Maybe<UsuraPneumatico> Usura { get; init; } = new Nothing<UsuraPneumatico>();

    public Maybe<string> Modello { get; init; } = new Nothing<string>();

    /// <summary>
    /// Defaults to NonImpostata and Misura to Vuota, so unset values are explicit rather than null.
    /// </summary>
    public CategoriaPneumatico Categoria { get; init; } = CategoriaPneumatico.NonImpostata;

    public Maybe<string> Cai { get; init; } = new Nothing<string>();

    public MisuraPneumatico Misura { get; init; } = MisuraPneumatico.Vuota;

    public Maybe<string> Dot { get; init; } = new Nothing<string>();

    /// <summary>
    /// A plain string with a fixed one-letter default, not an enum.
    /// </summary>
    public string Tipo { get; init; } = "I";

    /// <summary>
    /// Defaults to DaDefinire until a destination is chosen.
    /// </summary>
    public DestinazionePneumaticoSmontato Destinazione { get; init; } = DestinazionePneumaticoSmontato.DaDefinire;

    public Maybe<TipoCerchioPneumatico> TipoCerchio { get; init; } = new Nothing<TipoCerchioPneumatico>();

    public Maybe<string> Ubicazione { get; init; } = new Nothing<string>();

    public Maybe<string> NumeroChiave { get; init; } = new Nothing<string>();

    /// <summary>
    /// Tyre and brand ids are nullable Guids, unlike the Identity-typed ids above.
    /// </summary>
    public Guid? IdPneumatico { get; init; }

    public Guid? IdMarca { get; init; }

    /// <summary>
    /// No initializer, so this stays null when no brand is set.
    /// </summary>
    public string NomeMarca { get; init; }

    public bool Nuovo { get; init; }
}

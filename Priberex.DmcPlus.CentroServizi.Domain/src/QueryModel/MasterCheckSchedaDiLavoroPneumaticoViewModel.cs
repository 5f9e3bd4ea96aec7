/*
 * Holds one tyre row of a work card as an immutable data object. Every property is init-only, so
 * values are fixed by object initializers at construction. Each property starts from a non-null
 * default, so an instance that is only partly filled can still be read without null checks.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

public class MasterCheckSchedaDiLavoroPneumaticoViewModel
{
    public Identity Id { get; init; } = Identity.Empty;
    public bool Nuovo { get; init; }
    public PosizionePneumatico Posizione { get; init; } = PosizionePneumatico.AnterioreSinistro;
    public Maybe<UsuraPneumatico> Usura { get; init; } = Maybe.Nothing<UsuraPneumatico>();

    public Identity IdMarca { get; init; } = Identity.Empty;

    public string NomeMarca { get; init; } = string.Empty;

    public Maybe<string> Modello { get; init; } = Maybe.Nothing<string>();

    public CategoriaPneumatico Categoria { get; init; } = CategoriaPneumatico.NonImpostata;

    public Maybe<string> Cai { get; init; } = Maybe.Nothing<string>();

    public MisuraPneumatico Misura { get; init; } = MisuraPneumatico.Vuota;

    public Maybe<string> Dot { get; init; } = Maybe.Nothing<string>();

    /// <summary>
    /// Unlike the other text fields, Tipo does not default to empty but to "I", so instances built
    /// without it carry that value.
    /// </summary>
    public string Tipo { get; init; } = "I";

    public DestinazionePneumaticoSmontato Destinazione { get; init; } = DestinazionePneumaticoSmontato.DaDefinire;

    public Maybe<TipoCerchioPneumatico> TipoCerchio { get; init; } = Maybe.Nothing<TipoCerchioPneumatico>();

    public Maybe<string> Ubicazione { get; init; } = Maybe.Nothing<string>();
}

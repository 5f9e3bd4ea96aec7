/*
 * Holds one tyre row tied to a work card through IdSchedaDiLavoro, set once by object
 * initializers. Optional text values such as Dot and Modello start as Maybe Nothing instead of
 * null.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

public class PneumaticoInUsoSchedaDiLavoroApiView
{
    public Identity                     Id                  { get; init; } = Identity.Empty;
    public Identity                     IdSchedaDiLavoro    { get; init; } = Identity.Empty;
    public CategoriaPneumatico          Categoria           { get; init; } = CategoriaPneumatico.NonImpostata;
    /// <summary>
    /// Misura has no initializer, unlike every other property here, so it keeps the default of its
    /// type when an initializer omits it.
    /// </summary>
    public MisuraPneumatico             Misura              { get; init; }
    public Maybe<string>                Dot                 { get; init; } = Maybe.Nothing<string>();
    public string                       NomeMarca           { get; init; } = string.Empty;
    public Maybe<string>                Modello             { get; init; } = Maybe.Nothing<string>();
    public PosizionePneumatico          Posizione           { get; init; } = PosizionePneumatico.AnterioreSinistro;
    public Maybe<UsuraPneumatico>       Usura               { get; init; } = Maybe.Nothing<UsuraPneumatico>();
}

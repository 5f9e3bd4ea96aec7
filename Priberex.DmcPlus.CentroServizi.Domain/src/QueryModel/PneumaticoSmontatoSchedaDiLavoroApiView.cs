/*
 * Holds one tyre row tied to a work card. It has the same shape as
 * PneumaticoInUsoSchedaDiLavoroApiView, plus Destinazione and TipoCerchio.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

public class PneumaticoSmontatoSchedaDiLavoroApiView
{
    public Identity                         Id                  { get; init; } = Identity.Empty;
    public Identity                         IdSchedaDiLavoro    { get; init; } = Identity.Empty;
    public CategoriaPneumatico              Categoria           { get; init; } = CategoriaPneumatico.NonImpostata;
    /// <summary>
    /// Misura has no initializer and keeps its type default when the object initializer omits it.
    /// </summary>
    public MisuraPneumatico                 Misura              { get; init; }
    public Maybe<string>                    Dot                 { get; init; } = Maybe.Nothing<string>();
    public string                           NomeMarca           { get; init; } = string.Empty;
    public Maybe<string>                    Modello             { get; init; } = Maybe.Nothing<string>();
    public PosizionePneumatico              Posizione           { get; init; } = PosizionePneumatico.AnterioreSinistro;
    /// <summary>
    /// Usura, Destinazione and TipoCerchio have private setters instead of init, so object
    /// initializers outside the class cannot set them. They keep these defaults unless assigned
    /// inside the class or by reflection.
    /// </summary>
    public Maybe<UsuraPneumatico>           Usura               { get; private set; } = Maybe.Nothing<UsuraPneumatico>();
    public DestinazionePneumaticoSmontato   Destinazione        { get; private set; } = DestinazionePneumaticoSmontato.DaDefinire;
    public Maybe<TipoCerchioPneumatico>     TipoCerchio         { get; private set; } = Maybe.Nothing<TipoCerchioPneumatico>();
}

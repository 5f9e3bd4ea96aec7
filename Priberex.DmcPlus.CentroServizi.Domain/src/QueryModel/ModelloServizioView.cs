/*
 * Carries a service model with two optional unit prices, PrezzoUnitario and PrezzoUnitarioCentro,
 * side by side. Setters are private, so values can be assigned only inside the class or by
 * reflection.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

public class ModelloServizioView
{
    public Identity                         Id                              { get; private set; }
    public Identity                         IdTemplateModelliServizi        { get; private set; }
    public Identity                         IdCentroTemplateModelliServizi  { get; private set; }
    public Maybe<Identity>                  IdCentro                        { get; private set; } = Maybe.Nothing<Identity>();
    public CodiceServizio                   Codice                          { get; private set; }
    /// <summary>
    /// Nome and Descrizione have no initializer and stay null until assigned.
    /// </summary>
    public string                           Nome                            { get; private set; }
    public string                           Descrizione                     { get; private set; }
    /// <summary>
    /// Both price properties have no initializer, so unless assigned they hold null rather than
    /// Nothing, unlike IdCentro above.
    /// </summary>
    public Maybe<Importo>                   PrezzoUnitario                  { get; private set; }
    public Maybe<Importo>                   PrezzoUnitarioCentro            { get; private set; }
    public CategoriaLavoro                  CategoriaLavoro                 { get; private set; } = CategoriaLavoro.ServiziPneumatici;
    public bool                             CambioStagionale                { get; private set; }
}

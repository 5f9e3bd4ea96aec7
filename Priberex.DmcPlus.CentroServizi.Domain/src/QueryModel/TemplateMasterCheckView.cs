/*
 * Init-only template row holding a name, an optional IdCentro, a state that defaults to Attivo, a
 * Riservato flag and the ids of the centres that use it.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

public class TemplateMasterCheckView
{
    public Identity                         Id                      { get; init; } = Identity.Empty;
    public string                           Nome                    { get; init; } = string.Empty;
    public Maybe<Identity>                  IdCentro                { get; init; } = Maybe.Nothing<Identity>();
    public StatoTemplateMasterCheck         Stato                   { get; init; } = StatoTemplateMasterCheck.Attivo;
    /// <summary>
    /// Starts as a fresh empty list per instance, so adding ids needs no null check.
    /// </summary>
    public List<Guid>                       IdsCentriUtilizzatori   { get; init; } = new();
    public bool                             Riservato               { get; init; }
}

/*
 * Holds a user's name, password, profile text and per-centre data. DatiCentri is an immutable
 * list, so adding entries returns a new list rather than changing this one.
 */
using System.Collections.Immutable;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

public class UtenteCentriView
{
    public Identity                             Id              { get; init; } = Identity.Empty;
    public string                               Username        { get; init; } = string.Empty;
    public string                               Password        { get; init; } = string.Empty;
    /// <summary>
    /// Profilo is the only property with a public setter, so it can change after construction.
    /// </summary>
    public string                               Profilo         { get; set; }   = string.Empty;
    public ImmutableList<DatiCentroUtenteViewModel> DatiCentri  { get; init; } = ImmutableList.Create<DatiCentroUtenteViewModel>();
}

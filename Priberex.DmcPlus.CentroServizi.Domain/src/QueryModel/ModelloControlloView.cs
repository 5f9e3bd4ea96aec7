/*
 * Flat, init-only record of a check model. Its type and state are plain code strings, and its
 * centre link is a nullable Guid rather than a Maybe.
 */
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

public class ModelloControlloView
{
    public Identity   Id              { get; init; } = Identity.Empty;
    /// <summary>
    /// Null here means no value, whereas the Identity properties use Identity.Empty as their unset
    /// default.
    /// </summary>
    public Guid? IdCentroModelloControllo { get; init; }
    public string     Codice          { get; init; } = string.Empty;
    public string     Nome            { get; init; } = string.Empty;
    public string     Testo           { get; init; } = string.Empty;
    public string     CodiceTipo      { get; init; } = string.Empty;
    public string     CodiceStato     { get; init; } = string.Empty;
    public int        Ordine          { get; init; }
    public bool       Obbligatorio    { get; init; }
    public Identity   IdTemplateMasterCheck { get; init; } = Identity.Empty;
}

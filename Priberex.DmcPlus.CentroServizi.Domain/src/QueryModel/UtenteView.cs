using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

/// <summary>
/// User as listed in the users view; Profilo holds the profile code.
/// </summary>
public class UtenteView
{
    public Identity Id              { get; init; } = Identity.Empty;
    public string   Denominazione   { get; init; } = string.Empty;
    public string   Username        { get; init; } = string.Empty;
    public string   Email           { get; init; } = string.Empty;
    public string   Profilo         { get; init; } = string.Empty;
    public bool     Abilitato       { get; init; }
}

/*
 * Forwards the system configuration request to IConfigurazioneSistemaQuery with no validation
 * context or user scoping.
 */
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public sealed class ConfigurazioneSistemaQueryService : IConfigurazioneSistemaQueryService
{
    private readonly IConfigurazioneSistemaQuery configurazioneSistemaQuery;
    public ConfigurazioneSistemaQueryService(IConfigurazioneSistemaQuery configurazioneSistemaQuery)
    {
        this.configurazioneSistemaQuery = configurazioneSistemaQuery;
    }

    /// <summary>
    /// Awaits the query and returns its model unchanged, adding no logic of its own.
    /// </summary>
    public async Task<ConfigurazioneSistemaQueryModel> ConfigurazioneSistemaAsync()
    {
        return await configurazioneSistemaQuery.ConfigurazioneSistemaAsync();
    }
}

/*
 * Reads the system configuration as one query model, taking no arguments.
 */
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public interface IConfigurazioneSistemaQueryService
{
    Task<ConfigurazioneSistemaQueryModel> ConfigurazioneSistemaAsync();
}

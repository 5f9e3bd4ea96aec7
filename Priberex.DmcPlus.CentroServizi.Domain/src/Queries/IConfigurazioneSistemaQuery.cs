/*
 * Declares a parameterless asynchronous read of ConfigurazioneSistemaQueryModel.
 */
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IConfigurazioneSistemaQuery
{
    Task<ConfigurazioneSistemaQueryModel> ConfigurazioneSistemaAsync();
}

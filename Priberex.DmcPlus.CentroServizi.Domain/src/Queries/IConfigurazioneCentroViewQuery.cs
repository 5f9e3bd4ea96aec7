/*
 * Returns ConfigurazioneCentroQueryModel for a Centro directly, without Maybe.
 */
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IConfigurazioneCentroViewQuery
{
    Task<ConfigurazioneCentroQueryModel> ConfigurazioneCentroAsync(Centro centro);
}

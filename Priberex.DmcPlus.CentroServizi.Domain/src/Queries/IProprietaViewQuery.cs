/*
 * One paged read maps ListaProprietaQueryParameters to a PagedQueryResult of
 * ListaProprietaQueryModel.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IProprietaViewQuery
{
    Task<PagedQueryResult<ListaProprietaQueryModel>> ListaProprietaAsync(ListaProprietaQueryParameters parameters);
}

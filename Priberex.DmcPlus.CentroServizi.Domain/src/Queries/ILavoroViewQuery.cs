/*
 * One paged read maps ListaLavoriQueryParameters to a PagedQueryResult of ListaLavoriQueryModel,
 * the same signature the other lavoro view queries use.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface ILavoroViewQuery
{
    Task<PagedQueryResult<ListaLavoriQueryModel>> ListaLavoriAsync(ListaLavoriQueryParameters parameters);
}

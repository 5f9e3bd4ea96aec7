/*
 * Declares the paged list of Centro entries, driven by ListaCentriQueryParameters and returned as
 * PagedQueryResult<ListaCentriQueryModel>.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface ICentroViewQuery
{
    Task<PagedQueryResult<ListaCentriQueryModel>> ListaCentriAsync(ListaCentriQueryParameters parameters);
}

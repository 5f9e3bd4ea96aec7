/*
 * Lists FAQs through two paged queries, each with its own parameter and model type: one for all
 * entries and one for active entries. A third method returns the count of unread FAQs as a query
 * model.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public interface IFaqQueryService
{
    Task<PagedQueryResult<ListaFaqQueryModel>> ListaFaqAsync(ListaFaqQueryParameters parameters);

    Task<PagedQueryResult<ListaFaqAttiveQueryModel>> ListaFaqAttiveAsync(ListaFaqAttiveQueryParameters parameters);

    Task<NumeroFaqNonLetteQueryModel> NumeroFaqNonLetteAsync();
}

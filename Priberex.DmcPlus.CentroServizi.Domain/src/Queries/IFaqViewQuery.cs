/*
 * These FAQ reads are scoped by domain aggregates rather than bare ids: active FAQs and the unread
 * count for a Centro, plus a usage check on a CategoriaFaq.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IFaqViewQuery
{
    Task<PagedQueryResult<ListaFaqAttiveQueryModel>> ListaFaqAttiveAsync(ListaFaqAttiveQueryParameters parameters, Centro centro);

    Task<NumeroFaqNonLetteQueryModel> NumeroFaqNonLetteAsync(Centro centro);

    /// <summary>
    /// Only a bool comes back, so a caller learns whether the category is used but not by which
    /// entries.
    /// </summary>
    Task<bool> CategoriaUtilizzataAsync(CategoriaFaq categoria);
}

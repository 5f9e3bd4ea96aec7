/*
 * Declares the paged list of FAQ categories. It takes ListaCategorieFaqQueryParameters and returns
 * a PagedQueryResult of ListaCategorieFaqQueryModel.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface ICategoriaFaqViewQuery
{
    Task<PagedQueryResult<ListaCategorieFaqQueryModel>> ListaCategorieFaqAsync(ListaCategorieFaqQueryParameters parameters);
}

/*
 * Forwards FAQ category queries with no validation context or user scoping: the paged list comes
 * from the view query and the drop-down from the plain query. Each call awaits its source once and
 * returns the result unchanged.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public class CategoriaFaqQueryService: ICategoriaFaqQueryService
{
    private readonly ICategoriaFaqViewQuery categoriaFaqViewQuery;
    private readonly ICategoriaFaqQuery categoriaFaqQuery;

    public CategoriaFaqQueryService(ICategoriaFaqViewQuery categoriaFaqViewQuery,
        ICategoriaFaqQuery categoriaFaqQuery)
    {
        this.categoriaFaqViewQuery = categoriaFaqViewQuery;
        this.categoriaFaqQuery = categoriaFaqQuery;
    }
    public async Task<PagedQueryResult<ListaCategorieFaqQueryModel>> ListaCategorieFaqAsync(
        ListaCategorieFaqQueryParameters parameters)
    {
        return await categoriaFaqViewQuery.ListaCategorieFaqAsync(parameters);
    }

    /// <summary>
    /// Returns a Guid-keyed dictionary straight from ICategoriaFaqQuery, with no filter applied
    /// here.
    /// </summary>
    public async Task<Dictionary<Guid, string>> DropDownCategorieFaqAsync()
    {
        return await categoriaFaqQuery.DropDownCategorieFaqAsync();
    }
}

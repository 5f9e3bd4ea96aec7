/*
 * Provides FAQ categories as a Guid-to-string dictionary for drop-downs and as a paged list
 * filtered by ListaCategorieFaqQueryParameters.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public interface ICategoriaFaqQueryService
{
    Task<Dictionary<Guid, string>> DropDownCategorieFaqAsync();
    Task<PagedQueryResult<ListaCategorieFaqQueryModel>> ListaCategorieFaqAsync(ListaCategorieFaqQueryParameters parameters);
}

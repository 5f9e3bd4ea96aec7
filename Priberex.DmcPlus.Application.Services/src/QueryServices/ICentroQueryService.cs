/*
 * Returns centri either as a paged list filtered by parameters or as a Guid-to-string dictionary
 * for selection lists.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public interface ICentroQueryService
{
    Task<PagedQueryResult<ListaCentriQueryModel>> ListCentriAsync(ListaCentriQueryParameters parameters);

    Task<Dictionary<Guid, string>> DropDownCentriAsync();
}

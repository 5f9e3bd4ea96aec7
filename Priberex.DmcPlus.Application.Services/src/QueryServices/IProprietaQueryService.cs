/*
 * Returns proprieta either as a paged list filtered by ListaProprietaQueryParameters or as a
 * Guid-to-string dictionary for drop-downs.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public interface IProprietaQueryService
{
    Task<PagedQueryResult<ListaProprietaQueryModel>> ListaAddettiAsync(ListaProprietaQueryParameters parameters);

    Task<Dictionary<Guid, string>> DropDownProprietaAsync();
}

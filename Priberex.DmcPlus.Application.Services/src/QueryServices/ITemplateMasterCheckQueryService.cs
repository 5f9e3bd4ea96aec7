/*
 * Reads template master check data. It gives one template by id wrapped in Maybe, a Guid-to-string
 * dictionary for drop-downs, and a paged list filtered by ListaTemplateMasterCheckQueryParameters.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public interface ITemplateMasterCheckQueryService
{
    Task<Maybe<TemplateMasterCheckQueryModel>> TemplateMasterCheck(Guid idTemplate);
    
    Task<Dictionary<Guid, string>> DropDownTemplateMasterCheckAsync();
    
    Task<PagedQueryResult<ListaTemplateMasterCheckQueryModel>> ListaTemplateMasterCheckAsync(ListaTemplateMasterCheckQueryParameters parameters);
}

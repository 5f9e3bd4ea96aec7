/*
 * Lists modelli controllo as a paged query. For one template master check id, it also returns the
 * modelli already linked to that template and those still available for it.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public interface IModelloControlloQueryService
{
    Task<PagedQueryResult<ListaModelliControlliQueryModel>> ListaModelliControlliAsync(ListaModelliControlliQueryParameters parameters);
    
    /// <summary>
    /// Takes only the template id and no paging parameters, and returns a plain sequence rather
    /// than a page.
    /// </summary>
    Task<IEnumerable<RiepilogoModelloControlloDisponibilePerTemplateMasterCheck>> ModelliControlloDisponibiliPerTemplateMasterCheckAsync(Guid idTemplateMasterCheck);
    
    Task<IEnumerable<RiepilogoModelloControlloTemplateMasterCheck>> ModelliControlloPerTemplateMasterCheckAsync(Guid idTemplateMasterCheck);
}

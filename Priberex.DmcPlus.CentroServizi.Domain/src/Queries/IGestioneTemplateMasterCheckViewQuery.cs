/*
 * TemplateMasterCheck management needs a paged list from ListaTemplateMasterCheckQueryParameters
 * and a check by Identity returning a bool.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IGestioneTemplateMasterCheckViewQuery
{
    Task<PagedQueryResult<ListaTemplateMasterCheckQueryModel>> ListaTemplateMasterCheckAsync(ListaTemplateMasterCheckQueryParameters parameters);

    /// <summary>
    /// The answer is a plain bool; an id that matches no template yields false or an error, as the
    /// implementation decides.
    /// </summary>
    Task<bool> TemplateMasterCheckUtilizzatoDaAlmenoUnCentroAsync(Identity idTemplateMasterCheck);
}

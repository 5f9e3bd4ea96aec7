/*
 * Lists modelli servizio for the current centre and those still available to it. A third method
 * returns a paged list filtered by ListaModelliServiziQueryParameters.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public interface IModelloServizioQueryService
{
    /// <summary>
    /// Neither this method nor the next takes a centre id, so the current centre comes from the
    /// implementation.
    /// </summary>
    Task<IEnumerable<ModelloServizioQueryModel>> ModelliServizioPerCentroCorrenteAsync();
    Task<IEnumerable<ModelloServizioDisponibilePerCentroQueryModel>> ModelliServizioDisponibiliPerCentroCorrenteAsync();
    Task<PagedQueryResult<ListaModelliServiziQueryModel>> ListaModelliServiziAsync(ListaModelliServiziQueryParameters parameters);
}

/*
 * Reads veicolo data. It gives one record by DMC id wrapped in Maybe, all veicoli of one cliente,
 * a paged list filtered by parameters, and a summary of a veicolo's keys.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public interface IVeicoloQueryService
{
    Task<Maybe<VeicoloDmcQueryModel>> DatiVeicolo(Guid dmcId);
    
    /// <summary>
    /// Keyed by the cliente's DMC id, not by a veicolo id.
    /// </summary>
    Task<IEnumerable<VeicoloDmcQueryModel>> DatiVeicoliCliente(Guid dmcClienteId);
    
    Task<PagedQueryResult<ListaVeicoliQueryModel>> ListaVeicoliAsync(ListaVeicoliQueryParameters parameters);
    
    Task<RiepilogoChiaviQueryModel> ChiaviVeicoloAsync(Guid id);
}

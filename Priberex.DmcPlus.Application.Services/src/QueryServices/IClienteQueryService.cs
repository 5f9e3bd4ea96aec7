/*
 * Reads cliente data. It gives a single record by DMC id, a paged list filtered by parameters, and
 * a summary of the cliente's keys by id.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public interface IClienteQueryService
{
    /// <summary>
    /// The Maybe wrapper lets a missing cliente be reported without returning null.
    /// </summary>
    Task<Maybe<ClienteDmcQueryModel>> DatiCliente(Guid dmcId);

    Task<PagedQueryResult<ListaClientiQueryModel>> ListaClientiAsync(ListaClientiQueryParameters parameters);
    
    Task<RiepilogoChiaviQueryModel> ChiaviClienteAsync(Guid id);
}

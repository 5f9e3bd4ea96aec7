/*
 * Declares the paged list of Cliente entries. It requires a Proprieta passed alongside
 * ListaClientiQueryParameters.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IClienteViewQuery
{
    Task<PagedQueryResult<ListaClientiQueryModel>> ListaClientiAsync(
        Proprieta proprieta,
        ListaClientiQueryParameters parameters
    );
}

/*
 * Declares a paged vehicle-list query scoped by a Proprieta aggregate, so results depend on both
 * the property passed and the parameters object.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IVeicoloViewQuery
{
    Task<PagedQueryResult<ListaVeicoliQueryModel>> ListaVeicoliAsync(Proprieta proprieta, ListaVeicoliQueryParameters parameters);
}

/*
 * Reads over ModelloServizio definitions: a paged list from ListaModelliServiziQueryParameters,
 * the models available to a Centro, and a usage check by Identity.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IGestioneModelloServizioViewQuery
{
    Task<PagedQueryResult<ListaModelliServiziQueryModel>> ListaModelliServiziAsync(ListaModelliServiziQueryParameters parameters);

    /// <summary>
    /// Takes a loaded Centro aggregate and returns an unpaged sequence, in contrast with the paged
    /// ListaModelliServiziAsync above.
    /// </summary>
    Task<IEnumerable<ModelloServizioDisponibilePerCentroQueryModel>> ModelliServizioDisponibiliPerCentroAsync(Centro centro);

    Task<bool> ModelloServizioUtilizzatoAsync(Identity idModelloServizio);
}

/*
 * Ponte reads: a paged list and a Guid-to-string drop-down map, both scoped by Centro, plus a
 * detail looked up by Identity.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IPonteQuery
{
    Task<PagedQueryResult<ListaPontiQueryModel>> ListaPontiAsync(Centro centro, ListaPontiQueryParameters parameters);

    /// <summary>
    /// Unlike its siblings this name lacks the Async suffix, yet it still returns a Task; it is
    /// also the only read here not scoped by Centro.
    /// </summary>
    Task<Maybe<DettaglioPonte>> DettaglioPonte(Identity id);

    Task<Dictionary<Guid, string>> DropDownPontiAsync(Centro centro);
}

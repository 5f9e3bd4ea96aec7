/*
 * Declares persistence for Addetto aggregates, combining the audited event-raising repository with
 * the base repository and adding Maybe-wrapped lookups scoped to a Centro.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Repositories;

public interface IAddettoRepository : IRaiseEventsAuditedRepository<Addetto>, DddInfrastructure.Core.IRepository<Addetto>
{
    Task<Maybe<Addetto>> AddettoCentroPerIdAsync(Identity id, Centro centro);

    Task<Maybe<Addetto>> AddettoInizialeCentroAsync(Centro centro);

    Task<Maybe<Addetto>> FindByCognomeNome(Centro centro, string addettoAssegnato);
}

/*
 * Declares Ponte persistence with Maybe-wrapped lookups scoped to a Centro, either by Identity or
 * by a name string.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Repositories;

public interface IPonteRepository : IRaiseEventsAuditedRepository<Ponte>, DddInfrastructure.Core.IRepository<Ponte>
{
    Task<Maybe<Ponte>> PonteCentroPerIdAsync(Identity id, Centro centro);

    Task<Maybe<Ponte>> FindByNome(Centro centro, string ponteAssegnato);
}

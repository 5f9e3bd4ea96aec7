/*
 * Persistence contract for PacchettoServizi that joins IRaiseEventsAuditedRepository with the core
 * IRepository and adds no members.
 */
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Repositories;

public interface IPacchettoServiziRepository : IRaiseEventsAuditedRepository<PacchettoServizi>, DddInfrastructure.Core.IRepository<PacchettoServizi>
{
}

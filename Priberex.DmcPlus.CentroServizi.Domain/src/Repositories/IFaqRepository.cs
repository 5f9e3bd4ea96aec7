/*
 * Persistence contract for Faq that joins IRaiseEventsAuditedRepository with the core IRepository
 * and adds no members.
 */
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Repositories;

public interface IFaqRepository : IRaiseEventsAuditedRepository<Faq>, DddInfrastructure.Core.IRepository<Faq>
{
}

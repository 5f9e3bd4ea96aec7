/*
 * Persistence contract for CategoriaFaq that joins IRaiseEventsAuditedRepository with the core
 * IRepository and declares nothing of its own.
 */
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Repositories;

public interface ICategoriaFaqRepository : IRaiseEventsAuditedRepository<CategoriaFaq>, DddInfrastructure.Core.IRepository<CategoriaFaq>
{
}

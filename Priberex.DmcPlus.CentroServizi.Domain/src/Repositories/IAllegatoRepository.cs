/*
 * Declares Allegato persistence, adding a save that takes the aggregate together with its raw byte
 * content.
 */
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Repositories;

public interface IAllegatoRepository : IRaiseEventsAuditedRepository<Allegato>,
    DddInfrastructure.Core.IRepository<Allegato>
{
    Task SaveAsync(Allegato allegato, byte[] contenuto);
}

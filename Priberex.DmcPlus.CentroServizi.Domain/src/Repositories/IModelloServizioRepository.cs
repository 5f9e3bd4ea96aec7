/*
 * Declares ModelloServizio persistence with a listing of standard service models and a listing of
 * a Centro's models restricted to the given identities.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Repositories;

public interface IModelloServizioRepository : IRaiseEventsAuditedRepository<ModelloServizio>, DddInfrastructure.Core.IRepository<ModelloServizio>
{
    Task<IEnumerable<ModelloServizio>> ModelliServizioStandardAsync();

    Task<IEnumerable<ModelloServizio>> ModelliServizioPerCentroAsync(Centro centro, IEnumerable<Identity> ids);
}

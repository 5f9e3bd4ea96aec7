/*
 * Declares audited LongRunningOperation persistence with a fetch of the operation to run first,
 * returned unwrapped rather than as Maybe.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Repositories;

public interface ILongRunningOperationRepository : IAuditedRepository<LongRunningOperation>, DddInfrastructure.Core.IRepository<LongRunningOperation>
{
    Task<LongRunningOperation> FirstToRun();
}

/*
 * Picks the next LongRunningOperation to run, using the audited EF repository base. Runnable
 * operations are those in the New status, taken oldest first by CreationDate.
 */
namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;

using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Microsoft.EntityFrameworkCore;
using CentroServizi.Domain.Model.Aggregates;
using CentroServizi.Domain.Model.ValueObjects;
using CentroServizi.Domain.Repositories;

public class LongRunningOperationRepository : AuditedEFRepository<LongRunningOperation>, ILongRunningOperationRepository
{
    public LongRunningOperationRepository(
            IDbContextAccess dbContextAccess,
            ICurrentUserInfoProvider currentUserInfoProvider
        ) : base(dbContextAccess, currentUserInfoProvider)
    {
    }

    #region ILongRunningOperationRepository implementation

    /// <summary>
    /// Returns null when no operation is New. Rows with equal CreationDate have no further
    /// ordering, so which of them comes back is up to the database.
    /// </summary>
    public async Task<LongRunningOperation> FirstToRun() =>
        await BuildBaseQuery()
            .Where(x => x.Status == LongRunningOperationStatus.New)
            .OrderBy(x => x.CreationDate)
            .FirstOrDefaultAsync();

    #endregion
}

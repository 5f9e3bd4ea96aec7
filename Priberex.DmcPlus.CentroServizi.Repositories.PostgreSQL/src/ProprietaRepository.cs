/*
 * Retrieves a Proprieta aggregate by its CodiceProprieta. It takes the first match from the base
 * repository's query and wraps it in a Maybe, which is empty when none exists. The query has no
 * ordering, so if several rows share a code, it does not fix which one is returned.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DddInfrastructure.Events;
using Priberex.DddInfrastructure.Events.EF;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;

/// <summary>
/// The lookup starts from BuildBaseQuery, so any filtering that query applies also limits which
/// properties can be found.
/// </summary>
public class ProprietaRepository : RaiseEventsAuditedEFRepository<Proprieta>, IProprietaRepository
{
    /// <summary>
    /// The ! operators only silence nullable warnings and add no runtime null check before the
    /// dependencies reach the base.
    /// </summary>
    public ProprietaRepository
    (
        IDbContextAccess dbContextAccess,
        ICurrentUserInfoProvider currentUserInfoProvider,
        IDomainEventBus domainEventBus)
        : base(dbContextAccess!, currentUserInfoProvider!, domainEventBus!) { }
    
    /// <summary>
    /// Recupero proprietà per <see cref="CodiceProprieta"/>.
    /// </summary>
    public async Task<Maybe<Proprieta>> FindByCodiceProprietaAsync(CodiceProprieta codiceProprieta)
        => (await BuildBaseQuery()
            .Where(e => e.CodiceProprieta == codiceProprieta)
            .FirstOrDefaultAsync()).ToMaybe();
}

/*
 * Looks up Centro aggregates with Entity Framework queries built on the inherited BuildBaseQuery,
 * and lists everything that query returns with its flag set to true. The constructor hands the
 * context access, current-user provider and event bus to the base repository, and the queries here
 * use the base class's query-building through BuildBaseQuery.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DddInfrastructure.Events;
using Priberex.DddInfrastructure.Events.EF;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;

public class CentroRepository : RaiseEventsAuditedEFRepository<Centro>, ICentroRepository
{
    /// <summary>
    /// Keeps no state of its own; each dependency goes straight to the base constructor.
    /// </summary>
    public CentroRepository(
        IDbContextAccess dbContextAccess
        , ICurrentUserInfoProvider currentUserInfoProvider
        , IDomainEventBus domainEventBus
    ) : base(dbContextAccess, currentUserInfoProvider, domainEventBus)
    {
    }

    public async Task<Maybe<Centro>> FindByCodiceCentroAsync(CodiceCentro codiceCentro)
    {
        // With no ordering, if several centres share the code, which one is returned is not fixed.
        Centro centro = await BuildBaseQuery(false)
            .Where(e => e.CodiceCentro == codiceCentro)
            .FirstOrDefaultAsync();
            
        return centro.ToMaybe();
    }

    public async Task<Maybe<Centro>> FindByCodiceAsync(Identity idProprieta, CodiceCentro codice)
    {
        // Matches on both the property identity and the centre code; SingleOrDefaultAsync throws
        // if more than one row matches, unlike FindByCodiceCentroAsync, which takes the first.
        var centro = await BuildBaseQuery()
            .SingleOrDefaultAsync(p => p.IdProprieta == idProprieta && p.CodiceCentro == codice);

        return await Task.FromResult<Maybe<Centro>>(centro.ToMaybe());
    }

    public async Task<IEnumerable<Centro>> CentriAttiviAsync()
    {
        // Loads the whole base query built with true into a list, with no extra filter or
        // ordering.
        return await BuildBaseQuery(true).ToListAsync();
    }
}

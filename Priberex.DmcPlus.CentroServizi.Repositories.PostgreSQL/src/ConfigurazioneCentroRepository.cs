/*
 * Looks up configuration records by the centre they belong to, using Entity Framework Core. Both
 * methods start from the inherited BuildBaseQuery(true) and filter on IdCentro. One only checks
 * whether a match exists; the other loads the matching entity.
 */
namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;

using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DddInfrastructure.Events;
using Priberex.DddInfrastructure.Events.EF;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Microsoft.EntityFrameworkCore;
using NodaTime;

public class ConfigurazioneCentroRepository : RaiseEventsAuditedEFRepository<ConfigurazioneCentro>, IConfigurazioneCentroRepository
{
    public ConfigurazioneCentroRepository(
        IDbContextAccess dbContextAccess,
        ICurrentUserInfoProvider currentUserInfoProvider,
        IDomainEventBus domainEventBus)
        : base(dbContextAccess, currentUserInfoProvider, domainEventBus)
    {
    }

    public async Task<bool> EsisteConfigurazionePerCentroAsync(Identity idCentro)
    {
        return await BuildBaseQuery(true)
            .AsNoTracking()
            .AnyAsync(x => x.IdCentro == idCentro);
    }

    public async Task<Maybe<ConfigurazioneCentro>> ConfigurazioneCentroAsync(Centro centro)
    {
        // No ordering is applied, so if several records share a centre, which one comes back is
        // not fixed. No match gives null, which is passed to ToMaybe.
        var entity = await BuildBaseQuery(true)
            .FirstOrDefaultAsync(x => x.IdCentro == centro.Id);

        return entity.ToMaybe();
    }
}

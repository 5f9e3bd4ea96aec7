/*
 * Counts stored InvioNotificaSms records that belong to one aggregate instance and one
 * notification type.
 */
namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;

using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DddInfrastructure.Events;
using Priberex.DddInfrastructure.Events.EF;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Microsoft.EntityFrameworkCore;

public class InvioNotificaSmsRepository : RaiseEventsAuditedEFRepository<InvioNotificaSms>, IInvioNotificaSmsRepository
{
    public InvioNotificaSmsRepository(
        IDbContextAccess dbContextAccess,
        ICurrentUserInfoProvider currentUserInfoProvider,
        IDomainEventBus domainEventBus)
        : base(dbContextAccess, currentUserInfoProvider, domainEventBus)
    {
    }

    public async Task<int> NumeroInviiPerAggregate(AggregateRoot aggregate, TipoNotificaSms tipoNotifica)
    {
        // The runtime type's short name, without namespace, is matched; for example, a Centro
        // instance compares AggregateType with "Centro", and a subclass instance uses its own
        // name.
        var aggregateType = aggregate.GetType().Name;
        // All three conditions must hold; the count runs in the database and gives 0 when nothing
        // matches.
        return await BuildBaseQuery(true)
            .Where(x => x.AggregateId == aggregate.Id && x.AggregateType == aggregateType && x.TipoNotifica == tipoNotifica)
            .CountAsync();
    }
}

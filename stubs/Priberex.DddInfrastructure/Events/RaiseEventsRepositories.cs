// Stand-in for the maker's DDD framework (Priberex.DddInfrastructure): only the members the parts call.
using System.Runtime.CompilerServices;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;

namespace Priberex.DddInfrastructure.Events.EF;

/// <summary>Repository that publishes the aggregate's queued events once it is saved.</summary>
public abstract class RaiseEventsEFRepository<T> : EFRepository<T>, IRaiseEventsRepository<T> where T : RaiseEventsAggregateRoot
{
    private readonly IDomainEventBus domainEventBus;

    protected RaiseEventsEFRepository(IDbContextAccess dbContextAccess, IDomainEventBus domainEventBus) : base(dbContextAccess)
        => this.domainEventBus = domainEventBus;

    protected override async Task OnAfterSaveAsync(T aggregate)
    {
        await base.OnAfterSaveAsync(aggregate);
        await EventPublishing.PublishAsync(domainEventBus, aggregate.Id, aggregate.PendingEvents, Type.EmptyTypes);
    }
}

/// <summary>Audited repository that publishes the aggregate's queued events once it is saved.</summary>
public abstract class RaiseEventsAuditedEFRepository<T> : AuditedEFRepository<T>, IRaiseEventsAuditedRepository<T>
    where T : RaiseEventsAuditedAggregateRoot
{
    private readonly IDomainEventBus domainEventBus;
    private IEnumerable<Type> additionalEventTypes = Type.EmptyTypes;

    protected RaiseEventsAuditedEFRepository(IDbContextAccess dbContextAccess, ICurrentUserInfoProvider currentUserInfoProvider,
        IDomainEventBus domainEventBus) : base(dbContextAccess, currentUserInfoProvider)
        => this.domainEventBus = domainEventBus;

    public async Task SaveAsync(T aggregate, IEnumerable<Type> additionalEventTypes)
    {
        this.additionalEventTypes = additionalEventTypes;
        try
        {
            await SaveAsync(aggregate);
        }
        finally
        {
            this.additionalEventTypes = Type.EmptyTypes;
        }
    }

    protected override async Task OnAfterSaveAsync(T aggregate)
    {
        await base.OnAfterSaveAsync(aggregate);
        var extra = additionalEventTypes;
        additionalEventTypes = Type.EmptyTypes;
        await EventPublishing.PublishAsync(domainEventBus, aggregate.Id, aggregate.PendingEvents, extra);
    }

    public override async Task SoftDeleteAsync(T aggregate)
    {
        await base.SoftDeleteAsync(aggregate);
        await EventPublishing.PublishAsync(domainEventBus, aggregate.Id, aggregate.PendingEvents, Type.EmptyTypes);
    }

    /// <summary>Publishes the event now, for the given aggregate.</summary>
    protected Task RaiseEventAsync(AuditedAggregateRootDomainEvent @event, T aggregate)
    {
        @event.Id = aggregate.Id.Value;
        return domainEventBus.PublishAsync(@event);
    }
}

internal static class EventPublishing
{
    /// <summary>Publishes the queued events, then one event of each named type that was not queued.</summary>
    public static async Task PublishAsync(IDomainEventBus bus, Identity id, List<AuditedAggregateRootDomainEvent> pending, IEnumerable<Type> extraTypes)
    {
        var events = pending.ToList();
        pending.Clear();
        foreach (var type in extraTypes.Where(t => events.All(e => e.GetType() != t)))
            events.Add((AuditedAggregateRootDomainEvent)RuntimeHelpers.GetUninitializedObject(type));
        foreach (var e in events)
        {
            e.Id = id.Value;
            await bus.PublishAsync(e);
        }
    }
}

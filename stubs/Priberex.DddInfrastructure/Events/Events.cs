// Stand-in for the maker's DDD framework (Priberex.DddInfrastructure): only the members the parts call.
using Microsoft.Extensions.DependencyInjection;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DddInfrastructure.Events;

/// <summary>Base of the domain events; <see cref="Id"/> is the id of the aggregate that raised it.</summary>
public class AuditedAggregateRootDomainEvent
{
    public Guid Id { get; set; }
}

/// <summary>Aggregate that queues domain events; its repository publishes them after the save.</summary>
public abstract class RaiseEventsAggregateRoot : AggregateRoot
{
    private readonly List<AuditedAggregateRootDomainEvent> events = new();

    protected RaiseEventsAggregateRoot() { }

    protected RaiseEventsAggregateRoot(Identity id) : base(id) { }

    protected void RaiseEvent(AuditedAggregateRootDomainEvent @event) => events.Add(@event);

    internal List<AuditedAggregateRootDomainEvent> PendingEvents => events;
}

/// <summary>Audited aggregate that queues domain events; its repository publishes them after the save.</summary>
public abstract class RaiseEventsAuditedAggregateRoot : AuditedAggregateRoot
{
    private readonly List<AuditedAggregateRootDomainEvent> events = new();

    protected RaiseEventsAuditedAggregateRoot() { }

    protected RaiseEventsAuditedAggregateRoot(Identity id) : base(id) { }

    protected void RaiseEvent(AuditedAggregateRootDomainEvent @event) => events.Add(@event);

    internal List<AuditedAggregateRootDomainEvent> PendingEvents => events;
}

public interface IHandleDomainEventAsync<in TEvent> where TEvent : AuditedAggregateRootDomainEvent
{
    Task HandleAsync(TEvent @event, CancellationToken cancellationToken = default);
}

public interface IDomainEventBus
{
    Task PublishAsync(AuditedAggregateRootDomainEvent @event, CancellationToken cancellationToken = default);
}

/// <summary>Hands each event, in process, to every handler of its type registered in the container.</summary>
public sealed class DomainEventBus : IDomainEventBus
{
    private readonly IServiceProvider serviceProvider;

    public DomainEventBus(IServiceProvider serviceProvider) => this.serviceProvider = serviceProvider;

    public async Task PublishAsync(AuditedAggregateRootDomainEvent @event, CancellationToken cancellationToken = default)
    {
        var handlerType = typeof(IHandleDomainEventAsync<>).MakeGenericType(@event.GetType());
        var handle = handlerType.GetMethod(nameof(IHandleDomainEventAsync<AuditedAggregateRootDomainEvent>.HandleAsync))!;
        foreach (var handler in serviceProvider.GetServices(handlerType))
            await (Task)handle.Invoke(handler, new object[] { @event, cancellationToken })!;
    }
}

public interface IRaiseEventsRepository<T> : IRepository<T> where T : RaiseEventsAggregateRoot
{
}

public interface IRaiseEventsAuditedRepository<T> : IAuditedRepository<T> where T : RaiseEventsAuditedAggregateRoot
{
    /// <summary>Saves, then publishes the queued events and one event of each named type not queued.</summary>
    Task SaveAsync(T aggregate, IEnumerable<Type> additionalEventTypes);
    Task SoftDeleteAsync(T aggregate);
    Task UnDeleteAsync(T aggregate);
    Task<Maybe<T>> FindIncludingSoftDeletedAsync(Identity id);
}

using Priberex.DddInfrastructure.Events;

namespace Priberex.DmcPlus.CentroServizi.Contracts.Events;

/// <summary>
/// Raised when a vehicle is soft-deleted; it carries no data.
/// </summary>
public class VeicoloSoftDeletedEvent : AuditedAggregateRootDomainEvent
{
}

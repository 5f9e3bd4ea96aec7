/*
 * Marker event derived from AuditedAggregateRootDomainEvent, carrying no data.
 */
using Priberex.DddInfrastructure.Events;

namespace Priberex.DmcPlus.CentroServizi.Contracts.Events;

public class ClienteSoftDeletedEvent : AuditedAggregateRootDomainEvent
{
}

/*
 * Marker event deriving from AuditedAggregateRootDomainEvent, adding no fields of its own.
 */
using Priberex.DddInfrastructure.Events;

namespace Priberex.DmcPlus.CentroServizi.Contracts.Events;

public class CentroCreatoEvent : AuditedAggregateRootDomainEvent
{
}

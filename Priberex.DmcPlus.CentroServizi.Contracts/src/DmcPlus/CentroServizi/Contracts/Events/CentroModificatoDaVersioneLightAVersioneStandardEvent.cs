/*
 * Marker event derived from AuditedAggregateRootDomainEvent that carries no extra data.
 */
using Priberex.DddInfrastructure.Events;

namespace Priberex.DmcPlus.CentroServizi.Contracts.Events;

public class CentroModificatoDaVersioneLightAVersioneStandardEvent : AuditedAggregateRootDomainEvent
{
}

/*
 * Marker event derived from AuditedAggregateRootDomainEvent, with no members of its own.
 */
using Priberex.DddInfrastructure.Events;

namespace Priberex.DmcPlus.CentroServizi.Contracts.Events;

public class CentroModificatoDaVersioneStandardAVersioneLightEvent : AuditedAggregateRootDomainEvent
{
}

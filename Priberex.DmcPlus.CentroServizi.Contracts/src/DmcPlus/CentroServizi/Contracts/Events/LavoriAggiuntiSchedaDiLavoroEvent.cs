/*
 * Sealed marker event that carries no data and cannot be subclassed.
 */
using Priberex.DddInfrastructure.Events;

namespace Priberex.DmcPlus.CentroServizi.Contracts.Events;

public sealed class LavoriAggiuntiSchedaDiLavoroEvent : AuditedAggregateRootDomainEvent
{
}

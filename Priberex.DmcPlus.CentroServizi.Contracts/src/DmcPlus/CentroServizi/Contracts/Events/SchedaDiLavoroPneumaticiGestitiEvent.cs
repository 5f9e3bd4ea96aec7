using Priberex.DddInfrastructure.Events;

namespace Priberex.DmcPlus.CentroServizi.Contracts.Events;

/// <summary>
/// Raised when the tyres of a job sheet have been handled; it carries no data.
/// </summary>
public class SchedaDiLavoroPneumaticiGestitiEvent : AuditedAggregateRootDomainEvent
{
}

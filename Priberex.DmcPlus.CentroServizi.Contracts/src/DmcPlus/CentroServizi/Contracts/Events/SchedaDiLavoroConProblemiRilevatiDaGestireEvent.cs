using Priberex.DddInfrastructure.Events;

namespace Priberex.DmcPlus.CentroServizi.Contracts.Events;

/// <summary>
/// Raised when a job sheet has detected problems to handle; it carries no data.
/// </summary>
public class SchedaDiLavoroConProblemiRilevatiDaGestireEvent : AuditedAggregateRootDomainEvent
{
}

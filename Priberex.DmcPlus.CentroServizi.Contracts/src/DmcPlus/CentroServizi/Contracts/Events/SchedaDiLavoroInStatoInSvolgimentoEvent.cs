using Priberex.DddInfrastructure.Events;

namespace Priberex.DmcPlus.CentroServizi.Contracts.Events;

/// <summary>
/// Raised when a job sheet moves to the in-progress state; it carries no data.
/// </summary>
public class SchedaDiLavoroInStatoInSvolgimentoEvent : AuditedAggregateRootDomainEvent
{
}

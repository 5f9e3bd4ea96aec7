using Priberex.DddInfrastructure.Events;

namespace Priberex.DmcPlus.CentroServizi.Contracts.Events;

/// <summary>
/// Raised when a job sheet is closed; it carries no data.
/// </summary>
public class SchedaDiLavoroInStatoTerminataEvent : AuditedAggregateRootDomainEvent
{
}

using Priberex.DddInfrastructure.Events;

namespace Priberex.DmcPlus.CentroServizi.Contracts.Events;

/// <summary>
/// Raised for a job sheet change coming from the CRM; it carries no data.
/// </summary>
public class SchedaDiLavoroVariataDaCrmEvent : AuditedAggregateRootDomainEvent
{
}

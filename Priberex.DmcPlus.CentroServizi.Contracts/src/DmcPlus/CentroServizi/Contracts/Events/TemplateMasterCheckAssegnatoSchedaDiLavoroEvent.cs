using Priberex.DddInfrastructure.Events;

namespace Priberex.DmcPlus.CentroServizi.Contracts.Events;

/// <summary>
/// Raised when a master check template is assigned to a job sheet; it carries no data.
/// </summary>
public class TemplateMasterCheckAssegnatoSchedaDiLavoroEvent : AuditedAggregateRootDomainEvent
{
}

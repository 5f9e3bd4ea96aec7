using Priberex.DddInfrastructure.Events;

namespace Priberex.DmcPlus.CentroServizi.Contracts.Events;

/// <summary>
/// Raised when tyres are sent to storage; it carries no data.
/// </summary>
public class RichiestoInvioPneumaticiDepositoEvent : AuditedAggregateRootDomainEvent
{
}

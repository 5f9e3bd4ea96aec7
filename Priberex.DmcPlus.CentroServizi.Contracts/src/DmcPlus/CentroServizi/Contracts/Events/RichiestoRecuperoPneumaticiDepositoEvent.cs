using Priberex.DddInfrastructure.Events;

namespace Priberex.DmcPlus.CentroServizi.Contracts.Events;

/// <summary>
/// Raised when the tyres in storage are requested back; it carries no data.
/// </summary>
public class RichiestoRecuperoPneumaticiDepositoEvent : AuditedAggregateRootDomainEvent
{
}

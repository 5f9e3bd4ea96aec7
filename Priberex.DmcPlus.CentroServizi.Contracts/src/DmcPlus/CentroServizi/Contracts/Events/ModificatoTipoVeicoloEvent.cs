using Priberex.DddInfrastructure.Events;

namespace Priberex.DmcPlus.CentroServizi.Contracts.Events;

/// <summary>
/// Raised when a vehicle's type changes; it carries no data.
/// </summary>
public class ModificatoTipoVeicoloEvent : AuditedAggregateRootDomainEvent
{
}

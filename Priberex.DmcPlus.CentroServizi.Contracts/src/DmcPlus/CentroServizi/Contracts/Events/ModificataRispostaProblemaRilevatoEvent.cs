/*
 * Marker event deriving from AuditedAggregateRootDomainEvent that defines no members of its own.
 */
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.CentroServizi.Contracts.Events;

public class ModificataRispostaProblemaRilevatoEvent : AuditedAggregateRootDomainEvent
{
}

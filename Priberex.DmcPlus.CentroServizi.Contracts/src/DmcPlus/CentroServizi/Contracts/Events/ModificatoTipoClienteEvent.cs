/*
 * Marker event derived from AuditedAggregateRootDomainEvent, with no fields.
 */
using Priberex.DddInfrastructure.Events;

namespace Priberex.DmcPlus.CentroServizi.Contracts.Events;

public class ModificatoTipoClienteEvent : AuditedAggregateRootDomainEvent
{
}

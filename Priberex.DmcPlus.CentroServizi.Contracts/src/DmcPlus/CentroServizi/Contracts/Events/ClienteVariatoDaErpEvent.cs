/*
 * Event with a centro Guid and ERP and CRM version strings, filled by the constructor; its shape
 * matches ClienteNotificaHostEvent exactly.
 */
using Priberex.DddInfrastructure.Events;

namespace Priberex.DmcPlus.CentroServizi.Contracts.Events;

public class ClienteVariatoDaErpEvent : AuditedAggregateRootDomainEvent
{
	public Guid IdCentro { get; init; }
	public string ErpVersion { get; init; }
	public string CrmVersion { get; init; }
	public ClienteVariatoDaErpEvent(Guid idCentro, string erpVersion, string crmVersion)
	{
		IdCentro = idCentro;
		ErpVersion = erpVersion;
		CrmVersion = crmVersion;
	}
}

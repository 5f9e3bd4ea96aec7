/*
 * Event carrying a centro Guid plus ERP and CRM version strings, set by the constructor; init
 * accessors also permit object-initializer assignment but no later change.
 */
using Priberex.DddInfrastructure.Events;

namespace Priberex.DmcPlus.CentroServizi.Contracts.Events;

public class ClienteNotificaHostEvent : AuditedAggregateRootDomainEvent
{
	public Guid IdCentro { get; init; }
	public string ErpVersion { get; init; }
	public string CrmVersion { get; init; }
	public ClienteNotificaHostEvent(Guid idCentro, string erpVersion, string crmVersion)
	{
		IdCentro = idCentro;
		ErpVersion = erpVersion;
		CrmVersion = crmVersion;
	}
}

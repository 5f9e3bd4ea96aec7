/*
 * Event holding the list of external codes passed to its constructor; the property also keeps a
 * public setter.
 */
using Priberex.DddInfrastructure.Events;

namespace Priberex.DmcPlus.CentroServizi.Contracts.Events;

public class ClienteAggregatoEvent : AuditedAggregateRootDomainEvent
{
	public List<string> CodiciEsterni { get; set; }

	public ClienteAggregatoEvent(List<string> codiciEsterni)
	{
		CodiciEsterni = codiciEsterni;
	}
}

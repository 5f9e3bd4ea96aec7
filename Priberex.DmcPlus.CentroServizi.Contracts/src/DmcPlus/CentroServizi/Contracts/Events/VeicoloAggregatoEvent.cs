using Priberex.DddInfrastructure.Events;

namespace Priberex.DmcPlus.CentroServizi.Contracts.Events;

/// <summary>
/// Like ClienteAggregatoEvent, for a vehicle: the list passed in is stored as given.
/// </summary>
public class VeicoloAggregatoEvent : AuditedAggregateRootDomainEvent
{
	public List<string> CodiciEsterni { get; set; }

	public VeicoloAggregatoEvent(List<string> codiciEsterni)
	{
		CodiciEsterni = codiciEsterni;
	}
}

/*
 * Event carrying a kilometre count and an addetto Guid, both assigned by the constructor and
 * exposed through properties whose setters are private to the class.
 */
using Priberex.DddInfrastructure.Events;

namespace Priberex.DmcPlus.CentroServizi.Contracts.Events;

public class ChilometriImpostatiDaMasterCheckPerValidazioneEvent : AuditedAggregateRootDomainEvent
{
	public int Chilometri { get; private set; }
	public Guid IdAddetto { get; private set; }

	public ChilometriImpostatiDaMasterCheckPerValidazioneEvent(int chilometri, Guid idAddetto)
	{
		Chilometri = chilometri;
		IdAddetto = idAddetto;
	}
}

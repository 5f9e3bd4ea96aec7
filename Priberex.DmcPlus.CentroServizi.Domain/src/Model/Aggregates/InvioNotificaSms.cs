/*
 * Records one request to send an SMS notification about another aggregate. It stores that
 * aggregate's type name and id, the notification type, the request time, whether the send was
 * automatic, and a data string. No method changes these values after construction.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates
{
	public class InvioNotificaSms : RaiseEventsAuditedAggregateRoot
	{
		/// <summary>
		/// Holds the short runtime class name only, without namespace, taken from GetType().Name in
		/// the internal constructor.
		/// </summary>
		public string AggregateType { get; private set; }
		public Identity AggregateId { get; private set; }
		public TipoNotificaSms TipoNotifica { get; private set; }
		public Instant DataInvioRichiesta { get; private set; }
		public bool InviatoAutomaticamente { get; private set; }
		public string Dati { get; private set; }

		private InvioNotificaSms(Identity id, string aggregateType, Identity aggregateId, TipoNotificaSms tipoNotifica, 
			Instant dataInvioRichiesta, bool inviatoAutomaticamente, string dati) : base(id)
		{
			AggregateType = aggregateType;
			AggregateId = aggregateId;
			TipoNotifica = tipoNotifica;
			DataInvioRichiesta = dataInvioRichiesta;
			InviatoAutomaticamente = inviatoAutomaticamente;
			Dati = dati;
		}

		/// <summary>
		/// The aggregate's name and id are read through GetType() and Id at this point; a derived
		/// class records its own runtime name, not the declared parameter type.
		/// </summary>
		internal InvioNotificaSms(Identity id, AggregateRoot aggregate, TipoNotificaSms tipoNotifica, 
			Instant dataInvioRichiesta, bool inviatoAutomaticamente, string dati) : this(id, aggregate.GetType().Name, aggregate.Id, tipoNotifica, dataInvioRichiesta, inviatoAutomaticamente, dati)
		{
			
		}
	}
}

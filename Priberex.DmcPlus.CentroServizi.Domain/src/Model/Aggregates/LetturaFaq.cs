/*
 * Records that a centre read a FAQ entry, stamped with the time of reading.
 */
using NodaTime;
using Priberex.DddInfrastructure.Events;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates
{
	public class LetturaFaq : RaiseEventsAggregateRoot
	{
		public Identity IdCentro { get; private set; }
		public Identity IdFaq { get; private set; }
		public Instant DataOraLettura { get; private set; }

		private LetturaFaq(Identity id, Identity idCentro, Identity idFaq, Instant dataOraLettura) : base(id)
		{
			IdCentro = idCentro;
			IdFaq = idFaq;
			DataOraLettura = dataOraLettura;
		}

		/// <summary>
		/// Stamps the reading time with the current UTC clock. DateTime.UtcNow has Kind Utc, which
		/// Instant.FromDateTimeUtc requires.
		/// </summary>
		internal LetturaFaq(Identity id, Centro centro, Faq faq) : this(id, centro.Id, faq.Id,
			Instant.FromDateTimeUtc(System.DateTime.UtcNow))
		{
			
		}
	}
}

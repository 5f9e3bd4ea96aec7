/*
 * Represents a FAQ entry: title, text, a date, optional publication start and end times, category
 * ids, links and a video flag. The full constructor and ModificaDati set the same fields, and
 * ModificaDati replaces every one of them in a single call.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using Priberex.DddInfrastructure.Events;
using Priberex.DddInfrastructure.Core;
using NodaTime;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates
{
	public class Faq : RaiseEventsAuditedAggregateRoot
	{
		public string Titolo { get; private set; }
		public string Testo { get; private set; }
		public LocalDate Data { get; private set; }
		/// <summary>
		/// Nothing means no bound has been set; both publication bounds start unset.
		/// </summary>
		public Maybe<LocalDateTime> DataInizioPubblicazione { get; private set; } = new Nothing<LocalDateTime>();
		public Maybe<LocalDateTime> DataFinePubblicazione { get; private set; } = new Nothing<LocalDateTime>();
		public ImmutableList<Identity> IdsCategorie { get; private set; } = ImmutableList.Create<Identity>();
		public ImmutableList<Link> Links { get; private set; } = ImmutableList.Create<Link>();
		public bool ContieneVideo { get; private set; }
		
		/// <summary>
		/// Leaves the publication dates as Nothing and the category and link lists empty.
		/// </summary>
		private Faq(Identity id, string titolo, string testo, LocalDate data, bool contieneVideo) : base(id)
		{
			Titolo = titolo;
			Testo = testo;
			Data = data;
			ContieneVideo = contieneVideo;
		}

		internal Faq(Identity id, string titolo, string testo, LocalDate data, Maybe<LocalDateTime> dataInizioPubblicazione,
			Maybe<LocalDateTime> dataFinePubblicazione, IEnumerable<Identity> idsCategorie, IEnumerable<Link> links, bool contieneVideo) : this(id, titolo, testo, data, contieneVideo)
		{
			DataInizioPubblicazione = dataInizioPubblicazione;
			DataFinePubblicazione = dataFinePubblicazione;
			// Copies the sequences into immutable snapshots, so later changes to the caller's
			// collections do not reach the aggregate.
			IdsCategorie = idsCategorie.ToImmutableList();
			Links = links.ToImmutableList();
		}

		/// <summary>
		/// Replaces all fields, so passing an empty category or link sequence clears that list
		/// rather than keeping the current one.
		/// </summary>
		public void ModificaDati(string titolo, string testo, LocalDate data, Maybe<LocalDateTime> dataInizioPubblicazione, 
			Maybe<LocalDateTime> dataFinePubblicazione, IEnumerable<Identity> idsCategorie, IEnumerable<Link> links, bool contieneVideo)
		{
			Titolo = titolo;
			Testo = testo;
			Data = data;
			DataInizioPubblicazione = dataInizioPubblicazione;
			DataFinePubblicazione = dataFinePubblicazione;
			IdsCategorie = idsCategorie.ToImmutableList();
			Links = links.ToImmutableList();
			ContieneVideo = contieneVideo;
		}
	}
}

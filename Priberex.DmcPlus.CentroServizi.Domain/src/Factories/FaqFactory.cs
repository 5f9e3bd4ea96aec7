/*
 * Creates a FAQ with a fresh identity. Its date is a NodaTime LocalDate, while both bounds of the
 * publication window are optional LocalDateTime values that may be Nothing.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

internal class FaqFactory : IFaqFactory
{
    /// <summary>
    /// Categories are given by identity only. The links and the video flag go through unchanged.
    /// </summary>
    public Faq Crea(string titolo, string testo, LocalDate data, Maybe<LocalDateTime> dataInizioPubblicazione,
        Maybe<LocalDateTime> dataFinePubblicazione, IEnumerable<Identity> idsCategorie, IEnumerable<Link> links, bool contieneVideo) =>
        new(Identity.NewIdentity(), titolo, testo, data, dataInizioPubblicazione, dataFinePubblicazione, idsCategorie, links, contieneVideo);
}

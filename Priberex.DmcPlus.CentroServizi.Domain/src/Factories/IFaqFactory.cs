/*
 * Declares creation of a Faq from a title, a text and a LocalDate. It also takes optional
 * publication start and end times, category identities, links and a flag for video content.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories
{
    public interface IFaqFactory
    {
        Faq Crea(
            string titolo,
            string testo,
            LocalDate data,
            Maybe<LocalDateTime> dataInizioPubblicazione,
            Maybe<LocalDateTime> dataFinePubblicazione,
            IEnumerable<Identity> idsCategorie,
            IEnumerable<Link> links,
            bool contieneVideo);
    }
}

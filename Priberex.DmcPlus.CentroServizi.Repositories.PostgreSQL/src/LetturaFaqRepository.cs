/*
 * Looks up the LetturaFaq record for a given Centro and Faq pair through the event-raising EF
 * repository base. The lookup starts from the base query and wraps a possibly missing result as a
 * Maybe, so callers never receive a null.
 */
namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;

using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DddInfrastructure.Events;
using Priberex.DddInfrastructure.Events.EF;
using Microsoft.EntityFrameworkCore;
using CentroServizi.Domain.Model.Aggregates;
using CentroServizi.Domain.Repositories;

public class LetturaFaqRepository : RaiseEventsEFRepository<LetturaFaq>, ILetturaFaqRepository
{
    public LetturaFaqRepository(
            IDbContextAccess dbContextAccess,
            IDomainEventBus domainEventBus
        ) : base(dbContextAccess, domainEventBus)
    {
    }

    #region ILetturaFaqRepository implementation

    public async Task<Maybe<LetturaFaq>> FindByCentroFaqAsync(Centro centro, Faq faq)
    {
        // A record matches only when both its IdCentro and its IdFaq equal the given ids. If
        // several rows match, only the first one the database returns is used.
        var lettura = await BuildBaseQuery()
            .FirstOrDefaultAsync(x =>
                    x.IdCentro == centro.Id &&
                    x.IdFaq == faq.Id
            );

        // FirstOrDefaultAsync yields null when no row matches, and that null is what ToMaybe
        // receives.
        return lettura.ToMaybe();
    }

    #endregion
}

/*
 * Looks up end-user aggregates by username with Entity Framework Core, on top of the base
 * repository's query. The constructor hands the current-user and event-bus services to the base
 * class.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DddInfrastructure.Events.EF;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Microsoft.EntityFrameworkCore;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL
{
    public class UtenteRepository : RaiseEventsAuditedEFRepository<Utente>, IUtenteRepository
    {
        public UtenteRepository(IDbContextAccess dbContextAccess, ICurrentUserInfoProvider currentUserInfoProvider, IDomainEventBus domainEventBus) : base(dbContextAccess, currentUserInfoProvider, domainEventBus)
        {

        }
        /// <summary>
        /// Disabled or soft-deleted users are excluded, so a matching username on such a row still
        /// gives an empty Maybe.
        /// </summary>
        public async Task<Maybe<Utente>> FindByUsernameAsync(Username username)
            => (await BuildBaseQuery()
                .FirstOrDefaultAsync(x => x.Username == username && x.Abilitato && !x.Deleted)).ToMaybe();
    }
}

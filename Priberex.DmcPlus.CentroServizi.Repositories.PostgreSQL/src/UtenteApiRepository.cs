/*
 * Looks up API user aggregates with Entity Framework Core queries built on the base repository's
 * query. Results come back as Maybe values, so a missing row gives an empty result instead of
 * null.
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
    public class UtenteApiRepository : RaiseEventsAuditedEFRepository<UtenteApi>, IUtenteApiRepository
    {
        public UtenteApiRepository(IDbContextAccess dbContextAccess, ICurrentUserInfoProvider currentUserInfoProvider,
            IDomainEventBus domainEventBus) : base(dbContextAccess, currentUserInfoProvider, domainEventBus)
        {

        }
        /// <summary>
        /// Only a row with a matching username that is enabled and not deleted qualifies. When no
        /// row does, FirstOrDefaultAsync returns null and ToMaybe turns it into an empty Maybe.
        /// </summary>
        public async Task<Maybe<UtenteApi>> FindByUsernameAsync(Username username)
            => (await BuildBaseQuery()
                .FirstOrDefaultAsync(x => x.Username == username && x.Abilitato && !x.Deleted)).ToMaybe();

        public async Task<Maybe<UtenteApi>> FindByTokenResetPassword(ResetPasswordToken token)
        {
            // The token is wrapped in a Maybe so it can be compared with the property. Unlike the
            // username lookup, no enabled or deleted filter applies.
            Maybe<ResetPasswordToken> tokenResetPassword = token.ToMaybe();
            return (await BuildBaseQuery().FirstOrDefaultAsync(u => u.ResetPasswordToken == tokenResetPassword)).ToMaybe();
        }
    }
}

/*
 * Repository for Faq with no queries of its own. The constructor only forwards context access, the
 * current-user provider and the domain event bus to the generic base class, so any data access
 * comes from there.
 */
namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;

using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DddInfrastructure.Events;
using Priberex.DddInfrastructure.Events.EF;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

public class FaqRepository : RaiseEventsAuditedEFRepository<Faq>, IFaqRepository
{
    public FaqRepository(
        IDbContextAccess dbContextAccess,
        ICurrentUserInfoProvider currentUserInfoProvider,
        IDomainEventBus domainEventBus)
        : base(dbContextAccess, currentUserInfoProvider, domainEventBus)
    {
    }
}

/*
 * Provides the PacchettoServizi aggregate's repository by closing the generic
 * RaiseEventsAuditedEFRepository over that type. It declares no members beyond a constructor that
 * passes its dependencies to the base.
 */
using System.Linq.Expressions;
using Priberex.DddInfrastructure.EF;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Microsoft.EntityFrameworkCore;
using Priberex.DddInfrastructure.Events.EF;
using Priberex.DddInfrastructure.Events;
using PacchettoServiziAggregate = Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.PacchettoServizi;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL {
    /// <summary>
    /// Any members IPacchettoServiziRepository requires must come from the base class, since none
    /// are declared here.
    /// </summary>
    public class PacchettoServiziRepository : RaiseEventsAuditedEFRepository<PacchettoServiziAggregate>, IPacchettoServiziRepository {
        /// <summary>
        /// All three dependencies go to the base unchanged.
        /// </summary>
        public PacchettoServiziRepository(
            IDbContextAccess dbContextAccess,
            ICurrentUserInfoProvider currentUserInfoProvider,
            IDomainEventBus domainEventBus) : base(dbContextAccess, currentUserInfoProvider, domainEventBus) {
        }
    }
}

/*
 * Looks up Ponte aggregates that belong to a given Centro, using EF Core queries that start from
 * the base repository's query. Both lookups filter on the centro's Id, so a ponte of another
 * centro is never returned, and they turn the first match, or null, into a Maybe.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DddInfrastructure.Events;
using Priberex.DddInfrastructure.Events.EF;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;

public class PonteRepository : RaiseEventsAuditedEFRepository<Ponte>, IPonteRepository
{
    public PonteRepository
    (
        IDbContextAccess dbContextAccess,
        ICurrentUserInfoProvider currentUserInfoProvider,
        IDomainEventBus domainEventBus)
        : base(dbContextAccess!, currentUserInfoProvider!, domainEventBus!) { }
    
    /// <summary>
    /// The name is compared through PostgreSQL ILIKE, so case is ignored and any % or _ in
    /// ponteAssegnato acts as a wildcard.
    /// </summary>
    public async Task<Maybe<Ponte>> FindByNome(Centro centro, string ponteAssegnato)
        => (await BuildBaseQuery().FirstOrDefaultAsync
            (x => x.IdCentro == centro.Id && EF.Functions.ILike(x.Nome!, ponteAssegnato))).ToMaybe();    
    
    /// <summary>
    /// Both the id and the centro must match, so an id that belongs to another centro yields an
    /// empty Maybe.
    /// </summary>
    public async Task<Maybe<Ponte>> PonteCentroPerIdAsync(Identity id, Centro centro)
        => (await BuildBaseQuery().FirstOrDefaultAsync
            (x => x.IdCentro == centro.Id && x.Id == id )).ToMaybe();
}

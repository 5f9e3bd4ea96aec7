/*
 * Declares Proprieta persistence with one extra lookup by the CodiceProprieta value object,
 * returning Maybe, so an unknown code must be handled by the caller.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Repositories;

public interface IProprietaRepository : IRaiseEventsAuditedRepository<Proprieta>,
    DddInfrastructure.Core.IRepository<Proprieta>
{
    Task<Maybe<Proprieta>> FindByCodiceProprietaAsync(CodiceProprieta codiceProprieta);
}

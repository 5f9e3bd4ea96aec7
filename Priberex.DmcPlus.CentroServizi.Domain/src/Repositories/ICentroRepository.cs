/*
 * Declares Centro persistence with lookups by centre code, by code together with a property
 * Identity, and a listing of active centres; the single lookups return Maybe, so an absent centre
 * must be handled.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Repositories;

public interface ICentroRepository : IRaiseEventsAuditedRepository<Centro>, DddInfrastructure.Core.IRepository<Centro>
{
    Task<Maybe<Centro>> FindByCodiceCentroAsync(CodiceCentro codiceCentro);

    Task<Maybe<Centro>> FindByCodiceAsync(Identity idProprieta, CodiceCentro codice);

    Task<IEnumerable<Centro>> CentriAttiviAsync();
}

/*
 * Declares ConfigurazioneCentro persistence: a bool existence check keyed by centre Identity, and
 * a Maybe-wrapped fetch keyed by the Centro aggregate instead.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Repositories;

public interface IConfigurazioneCentroRepository : IRaiseEventsAuditedRepository<ConfigurazioneCentro>, DddInfrastructure.Core.IRepository<ConfigurazioneCentro>
{
    Task<bool> EsisteConfigurazionePerCentroAsync(Identity idCentro);

    Task<Maybe<ConfigurazioneCentro>> ConfigurazioneCentroAsync(Centro centro);
}

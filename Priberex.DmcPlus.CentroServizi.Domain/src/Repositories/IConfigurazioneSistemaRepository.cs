/*
 * Declares audited but not event-raising ConfigurazioneSistema persistence, whose parameterless
 * fetch returns a single Maybe-wrapped configuration.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Repositories;

public interface IConfigurazioneSistemaRepository : IAuditedRepository<ConfigurazioneSistema>, DddInfrastructure.Core.IRepository<ConfigurazioneSistema>
{
    Task<Maybe<ConfigurazioneSistema>> ConfigurazioneSistemaAsync();
}

/*
 * Declares TemplateModelliServizi persistence with a bool existence check keyed by centre Identity
 * and a Maybe-wrapped fetch keyed by the Centro aggregate.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Repositories;

public interface ITemplateModelliServiziRepository : IRaiseEventsAuditedRepository<TemplateModelliServizi>, DddInfrastructure.Core.IRepository<TemplateModelliServizi>
{
    Task<bool> EsisteTemplateModelliServiziPerCentroAsync(Identity idCentro);

    Task<Maybe<TemplateModelliServizi>> FindPerCentroAsync(Centro centro);
}

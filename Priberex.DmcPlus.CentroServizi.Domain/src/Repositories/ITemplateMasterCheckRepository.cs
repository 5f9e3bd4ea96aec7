/*
 * Declares TemplateMasterCheck persistence with Maybe-wrapped lookups scoped to a Centro, either
 * by template Identity or by the Identity of a TipoAlimentazione.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Repositories;

public interface ITemplateMasterCheckRepository : IRaiseEventsAuditedRepository<TemplateMasterCheck>, DddInfrastructure.Core.IRepository<TemplateMasterCheck>
{
    Task<Maybe<TemplateMasterCheck>> TemplateCentroPerIdAsync(Identity id, Centro centro);

    Task<Maybe<TemplateMasterCheck>> FindByTipoAlimentazioneAsync(Centro centro, Identity idTipoAlimentazione);
}

/*
 * Declares MasterCheck persistence, finding one by its SchedaDiLavoro given either as an aggregate
 * or as a bare Identity, and listing checks with old photos, either on the check itself or within
 * its controls.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Repositories;

public interface IMasterCheckRepository : IRaiseEventsAuditedRepository<MasterCheck>, DddInfrastructure.Core.IRepository<MasterCheck>
{
    Task<Maybe<MasterCheck>> FindBySchedaDiLavoroAsync(SchedaDiLavoro schedaDiLavoro);

    Task<Maybe<MasterCheck>> FindByIdSchedaDiLavoroAsync(Identity idSchedaDiLavoro);

    Task<IEnumerable<MasterCheck>> FindConVecchieFoto();

    Task<IEnumerable<MasterCheck>> FindConControlliConVecchieFoto();
}

/*
 * Declares SchedaDiLavoro persistence: Maybe-wrapped lookups by Identity, by CRM or ERP code
 * within a Centro and by Identity within a Centro, plus identity lists per customer or vehicle,
 * entries in inserted state, old-photo listings and an in-progress check per vehicle.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Repositories;

public interface ISchedaDiLavoroRepository : IRaiseEventsAuditedRepository<SchedaDiLavoro>, DddInfrastructure.Core.IRepository<SchedaDiLavoro>
{
    /// <summary>
    /// The name asks for a forced reload on top of the Identity lookup, so it can differ from the
    /// base repository fetch.
    /// </summary>
    Task<Maybe<SchedaDiLavoro>> FindAsyncAndForceReload(Identity id);

    Task<Maybe<SchedaDiLavoro>> FindByCrmAsync(Centro centro, CodiceEsterno crmId);

    Task<Maybe<SchedaDiLavoro>> FindByErpAsync(Centro centro, CodiceEsterno erpId);

    Task<Maybe<SchedaDiLavoro>> SchedaDiLavoroByIdECentroAsync(Identity id, Centro centro);

    /// <summary>
    /// Separate from the lookup above, this one targets a deleted entry using the same Identity and
    /// Centro filter.
    /// </summary>
    Task<Maybe<SchedaDiLavoro>> SchedaDiLavoroDeletedByIdECentroAsync(Identity id, Centro centro);

    Task<IEnumerable<Identity>> FindIdentitySchedeDiLavoroClienteAsync(Identity id);

    Task<IEnumerable<Identity>> FindIdentitySchedeDiLavoroVeicoloAsync(Identity id);

    Task<IReadOnlyList<SchedaDiLavoro>> FindSchedeInStatoInseritaPerIdVeicolo(Identity idVeicolo);

    Task<IEnumerable<SchedaDiLavoro>> FindConVecchieFoto();

    Task<bool> CiSonoSchedeInLavorazionePerVeicolo(Identity idVeicolo);
}

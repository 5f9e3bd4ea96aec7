/*
 * Declares Cliente persistence with lookups by external CRM or ERP code within a Centro, and by
 * Identity within a Proprieta. Each lookup returns Maybe, so callers must handle the absent case.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Repositories;

public interface IClienteRepository : IRaiseEventsAuditedRepository<Cliente>, DddInfrastructure.Core.IRepository<Cliente>
{
    Task<Maybe<Cliente>> FindByCrmAsync(Centro centro, CodiceEsterno crmId);

    Task<Maybe<Cliente>> FindByErpAsync(Centro centro, CodiceEsterno erpId);

    Task<Maybe<Cliente>> ClienteProprietaPerIdAsync(Identity id, Proprieta proprieta);
}

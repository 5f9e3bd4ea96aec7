/*
 * Declares Veicolo persistence with Maybe-wrapped lookups by CRM code, ERP code or Targa within a
 * Centro, and by Identity within a Proprieta, plus a customer's vehicle list and a save check.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Repositories;

public interface IVeicoloRepository : IRaiseEventsAuditedRepository<Veicolo>, DddInfrastructure.Core.IRepository<Veicolo>
{
    Task<Maybe<Veicolo>> FindByCrmAsync(Centro centro, CodiceEsterno crmId);

    Task<Maybe<Veicolo>> FindByErpAsync(Centro centro, CodiceEsterno erpId);

    Task<Maybe<Veicolo>> FindByTarga(Centro centro, Targa targa);

    Task<Maybe<Veicolo>> VeicoloProprietaPerIdAsync(Identity id, Proprieta proprieta);

    Task<IEnumerable<Veicolo>> FindVeicoliClienteAsync(Identity id);

    /// <summary>
    /// Returns a flag and an Identity together, so callers must read both parts of the tuple.
    /// </summary>
    Task<(bool result, Identity id)> PuoSalvare(Veicolo veicolo);
}

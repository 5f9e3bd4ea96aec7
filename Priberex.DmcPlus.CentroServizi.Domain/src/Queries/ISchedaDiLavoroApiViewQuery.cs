/*
 * Three ways to find one RiepilogoSchedaDiLavoroApiQueryModel: by Identity, or by an ERP or CRM
 * CodiceEsterno within a Centro. Each returns Maybe for a code that matches nothing.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface ISchedaDiLavoroApiViewQuery
{
    /// <summary>
    /// includeSoftDeleted defaults to false; the two CodiceEsterno lookups below take no such flag.
    /// </summary>
    Task<Maybe<RiepilogoSchedaDiLavoroApiQueryModel>> SchedaDiLavoroAsync(Identity id, bool includeSoftDeleted = false);

    Task<Maybe<RiepilogoSchedaDiLavoroApiQueryModel>> SchedaDiLavoroByErpIdAsync(Centro centro, CodiceEsterno erpId);

    Task<Maybe<RiepilogoSchedaDiLavoroApiQueryModel>> SchedaDiLavoroByCrmIdAsync(Centro centro, CodiceEsterno crmId);
}

/*
 * A single paged read turns ExportSchedaDiLavoroQueryParameters into a PagedQueryResult of
 * ExportSchedaDiLavoroQueryModel, unlike the unpaged control and lavoro exports that take identity
 * lists.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IExportSchedaDiLavoroMasterCheckViewQuery
{
    public Task<PagedQueryResult<ExportSchedaDiLavoroQueryModel>> ListaSchedeDiLavoroAsync(ExportSchedaDiLavoroQueryParameters parameters);
}

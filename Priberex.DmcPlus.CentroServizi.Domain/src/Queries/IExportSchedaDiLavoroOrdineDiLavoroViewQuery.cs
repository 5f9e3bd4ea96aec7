/*
 * A single paged read turns ExportOrdineDiLavoroQueryParameters into a PagedQueryResult of
 * ExportOrdineDiLavoroQueryModel; its parameter type is separate from the SchedaDiLavoro export's.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IExportSchedaDiLavoroOrdineDiLavoroViewQuery
{
    public Task<PagedQueryResult<ExportOrdineDiLavoroQueryModel>> ListaOrdiniDiLavoroAsync(ExportOrdineDiLavoroQueryParameters parameters);
}

/*
 * One unpaged read returns ExportControlloMasterCheckView rows. It takes
 * ExportSchedaDiLavoroQueryParameters, the same type the paged SchedaDiLavoro export uses,
 * together with an explicit set of Identity values.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IExportControlloMasterCheckViewQuery
{
    public Task<IEnumerable<ExportControlloMasterCheckView>> ListaControlliAsync(ExportSchedaDiLavoroQueryParameters parameters, IEnumerable<Identity> ids);
}

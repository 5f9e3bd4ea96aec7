/*
 * One read takes a sequence of SchedaDiLavoro Identity values and returns
 * ExportLavoroSchedaDiLavoroConDatiPneumaticiVendutiView rows as a plain, unpaged sequence.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IExportLavoroSchedaDiLavoroConDatiPneumaticiVendutiViewQuery
{
    public Task<IEnumerable<ExportLavoroSchedaDiLavoroConDatiPneumaticiVendutiView>> ListaLavoriAsync(IEnumerable<Identity> idsSchedeDiLavoro);
}

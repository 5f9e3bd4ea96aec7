/*
 * One read builds a RiepilogoLavoriQueryModel from an already loaded SchedaDiLavoro aggregate
 * rather than from an id.
 */
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface ILavoroSchedaDiLavoroViewQuery
{
    Task<RiepilogoLavoriQueryModel> RiepilogoLavoriAsync(SchedaDiLavoro schedaDiLavoro);
}

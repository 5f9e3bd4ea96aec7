/*
 * One read loads a MasterCheckSchedaDiLavoroViewModel by Identity; the result is not wrapped in
 * Maybe.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IMasterCheckSchedaDiLavoroConPneumaticiViewQuery
{
    Task<MasterCheckSchedaDiLavoroViewModel> MasterCheckSchedaDiLavoroByIdAsync(Identity id);
}

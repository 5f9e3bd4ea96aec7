/*
 * One read lists RiepilogoPneumaticoInUsoSchedaDiLavoroApiQueryModel entries for a SchedaDiLavoro
 * given by Identity.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IPneumaticoInUsoSchedaDiLavoroApiViewQuery
{
    Task<IEnumerable<RiepilogoPneumaticoInUsoSchedaDiLavoroApiQueryModel>> PneumaticiInUsoSchedaDiLavoroAsync(Identity idSchedaDiLavoro);
}

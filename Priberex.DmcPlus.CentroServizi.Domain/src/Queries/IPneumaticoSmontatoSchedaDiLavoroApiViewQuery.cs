/*
 * One read lists RiepilogoPneumaticoSmontatoSchedaDiLavoroApiQueryModel entries for a
 * SchedaDiLavoro given by Identity.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IPneumaticoSmontatoSchedaDiLavoroApiViewQuery
{
    Task<IEnumerable<RiepilogoPneumaticoSmontatoSchedaDiLavoroApiQueryModel>> PneumaticiSmontatiSchedaDiLavoroAsync(Identity idSchedaDiLavoro);
}

/*
 * One read lists RiepilogoProblemaRilevatoSchedaDiLavoroApiQueryModel entries for a SchedaDiLavoro
 * given by Identity.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IProblemaRilevatoSchedaDiLavoroApiViewQuery
{
    Task<IEnumerable<RiepilogoProblemaRilevatoSchedaDiLavoroApiQueryModel>> ProblemiRilevatiSchedaDiLavoroAsync(Identity idSchedaDiLavoro);
}

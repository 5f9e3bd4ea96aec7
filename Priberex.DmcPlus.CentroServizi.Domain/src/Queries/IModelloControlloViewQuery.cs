/*
 * One read lists RiepilogoModelloControlloTemplateMasterCheck entries for a loaded
 * TemplateMasterCheck, whereas IModelloControlloTemplateMasterCheckViewQuery takes only the
 * template Identity.
 */
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IModelloControlloViewQuery
{
    Task<IEnumerable<RiepilogoModelloControlloTemplateMasterCheck>> ModelliControlloPerTemplateMasterCheckAsync(TemplateMasterCheck templateMasterCheck);
}

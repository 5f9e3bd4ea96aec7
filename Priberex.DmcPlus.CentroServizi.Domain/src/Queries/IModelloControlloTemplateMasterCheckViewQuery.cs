/*
 * One read lists ModelloControlloTemplateMasterCheckQueryModel entries for a template given only
 * by its Identity.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IModelloControlloTemplateMasterCheckViewQuery
{
    Task<IEnumerable<ModelloControlloTemplateMasterCheckQueryModel>> FindByIdTemplateAsync(Identity idTemplate);
}

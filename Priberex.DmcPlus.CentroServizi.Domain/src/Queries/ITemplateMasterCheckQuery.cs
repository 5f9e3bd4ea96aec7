/*
 * TemplateMasterCheck reads by Identity: a query model and a detail view, each wrapped in Maybe.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface ITemplateMasterCheckQuery
{
    Task<Maybe<TemplateMasterCheckQueryModel>> FindByIdAsync(Identity idTemplate);

    Task<Maybe<DettaglioTemplateMasterCheck>> DettaglioTemplateMasterCheckAsync(Identity id);
}

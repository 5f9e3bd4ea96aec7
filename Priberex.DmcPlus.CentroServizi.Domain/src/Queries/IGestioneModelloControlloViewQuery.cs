/*
 * Reads over ModelloControllo definitions: a paged list, a usage check by Identity, and the models
 * that can still be offered to a given TemplateMasterCheck.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IGestioneModelloControlloViewQuery
{
    Task<PagedQueryResult<ListaModelliControlliQueryModel>> ListaModelliControlliAsync(ListaModelliControlliQueryParameters parameters);

    /// <summary>
    /// Takes just the Identity and answers with a bool, so no details of where the model is used
    /// come back.
    /// </summary>
    Task<bool> ModelloControlloUtilizzatoAsync(Identity idModelloControllo);

    /// <summary>
    /// Takes the whole TemplateMasterCheck aggregate rather than its id, so the caller has to load
    /// the template before asking.
    /// </summary>
    Task<IEnumerable<RiepilogoModelloControlloDisponibilePerTemplateMasterCheck>> ModelliControlloDisponibiliPerTemplateMasterCheckAsync(TemplateMasterCheck templateMasterCheck);
}

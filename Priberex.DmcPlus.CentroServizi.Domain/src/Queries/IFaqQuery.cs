/*
 * FAQ reads come in two forms: a paged list driven by ListaFaqQueryParameters, and a single detail
 * looked up by Identity.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IFaqQuery
{
    public Task<PagedQueryResult<ListaFaqQueryModel>> ListaFaqAsync(ListaFaqQueryParameters parameters);

    /// <summary>
    /// The result is wrapped in Maybe rather than returned bare, so callers have to handle an
    /// Identity that yields no DettaglioFaq.
    /// </summary>
    public Task<Maybe<DettaglioFaq>> DettaglioFaqAsync(Identity id);
}

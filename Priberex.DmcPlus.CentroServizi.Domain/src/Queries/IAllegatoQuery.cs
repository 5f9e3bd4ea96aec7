/*
 * Declares reads of Allegato data: a paged list per aggregate, a detail by id in two forms (one of
 * them Base64), and a per-aggregate summary.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IAllegatoQuery
{
    Task<PagedQueryResult<ListaAllegatiPerAggregateQueryModel>> ListaAllegatiPerAggregateAsync(
        ListaAllegatiPerAggregateQueryParameters parameters
    );

    Task<Maybe<DettaglioAllegato>> DettaglioAllegatoAsync(Identity id);

    Task<Maybe<DettaglioAllegatoBase64>> DettaglioAllegatoBase64Async(Identity id);

    /// <summary>
    /// The summary identifies the aggregate by a type string and a Guid instead of a parameters
    /// object.
    /// </summary>
    Task<RiepilogoAllegatiPerAggregate> RiepilogoAllegatiPerAggregateAsync(string aggregateType, Guid aggregateId);
}

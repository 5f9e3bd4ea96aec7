/*
 * Reads allegato data. A single allegato by id comes as a plain or Base64 detail, both wrapped in
 * Maybe for the missing case. Lists and summaries are scoped to an aggregate, and there is also a
 * file configuration read.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public interface IAllegatoQueryService
{
    Task<Maybe<DettaglioAllegato>> DettaglioAllegatoAsync(Guid id);
    Task<Maybe<DettaglioAllegatoBase64>> DettaglioAllegatoBase64Async(Guid id);
    
    Task<PagedQueryResult<ListaAllegatiPerAggregateQueryModel>> ListaAllegatiPerAggregateAsync(ListaAllegatiPerAggregateQueryParameters parameters);
    
    Task<DatiConfigurazioneFile> ConfigurazioneFileAsync();
    
    /// <summary>
    /// Pairs a string aggregate type with the aggregate id to identify the owner of the allegati.
    /// </summary>
    Task<RiepilogoAllegatiPerAggregate> RiepilogoAllegatiPerAggregateAsync(string aggregateType, Guid aggregateId);
}

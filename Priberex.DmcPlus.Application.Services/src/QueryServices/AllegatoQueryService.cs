/*
 * Exposes allegato queries, mostly as direct forwards to IAllegatoQuery with no validation
 * context; only the file configuration goes through the validator, reading the system
 * configuration. Guid ids are wrapped with Identity.From before they reach the query layer.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public class AllegatoQueryService : IAllegatoQueryService
{
    private readonly IAllegatoQuery allegatoQuery;
    private readonly DmcApplicationServiceValidator validator;

    public AllegatoQueryService(IAllegatoQuery allegatoQuery, DmcApplicationServiceValidator validator)
    {
        this.allegatoQuery = allegatoQuery;
        this.validator = validator;
    }

    /// <summary>
    /// The parameters alone decide which aggregate's allegati are listed; no centro or user scoping
    /// is added here.
    /// </summary>
    public async Task<PagedQueryResult<ListaAllegatiPerAggregateQueryModel>> ListaAllegatiPerAggregateAsync(
        ListaAllegatiPerAggregateQueryParameters parameters)
    {
        return await allegatoQuery.ListaAllegatiPerAggregateAsync(parameters);
    }

    public async Task<Maybe<DettaglioAllegato>> DettaglioAllegatoAsync(Guid id)
    {
        return await allegatoQuery.DettaglioAllegatoAsync(Identity.From(id));
    }
    
    public async Task<Maybe<DettaglioAllegatoBase64>> DettaglioAllegatoBase64Async(Guid id)
    {
        return await allegatoQuery.DettaglioAllegatoBase64Async(Identity.From(id));
    }
    
    public async Task<DatiConfigurazioneFile> ConfigurazioneFileAsync()
    {
        using var context = validator.CreateContext();
        var configurazioneSistema = await validator.ConfigurazioneSistemaAsync(context);
        // The synchronous IfIsValid is enough because the delegate has no awaits, and the system
        // configuration is unwrapped only inside it.
        return context.IfIsValid(() =>
        {
            // Copies EstensioniConsentite, DimensioneMassimaSingoloFileByte and
            // NumeroMassimoFileCaricatiContemporanemante field by field into a new
            // DatiConfigurazioneFile.
            var configurazioneFile = configurazioneSistema.ForceGetValue().ConfigurazioneFile;
            return new DatiConfigurazioneFile(
                configurazioneFile.EstensioniConsentite,
                configurazioneFile.DimensioneMassimaSingoloFileByte,
                configurazioneFile.NumeroMassimoFileCaricatiContemporanemante
            );
        });
    }

    /// <summary>
    /// aggregateType is passed as a raw string and aggregateId as a plain Guid, unlike the detail
    /// methods, which wrap the id with Identity.From.
    /// </summary>
    public async Task<RiepilogoAllegatiPerAggregate> RiepilogoAllegatiPerAggregateAsync(string aggregateType, Guid aggregateId)
    {
        return await allegatoQuery.RiepilogoAllegatiPerAggregateAsync(aggregateType, aggregateId);
    }
}

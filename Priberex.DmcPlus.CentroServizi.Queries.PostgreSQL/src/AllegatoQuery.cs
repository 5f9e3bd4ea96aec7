/*
 * Reads attachment records through an Entity Framework Core query base and combines them with file
 * content from a file service. The two detail methods load one record by id, then ask the file
 * service for raw bytes or base64. The list method pages records that belong to one owner
 * aggregate, then adds each item's base64 content and image flag with one file-service call per
 * item. The summary method only counts an owner's attachments.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.Infrastructure.Services;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public class AllegatoQuery : EFAggregateRootQuery<Allegato>, IAllegatoQuery
{
    private readonly IFileService fileService;


    public AllegatoQuery(IDbContextAccess dbContextAccess, IFileService fileService)
        : base(dbContextAccess)
    {
        this.fileService = fileService;
    }

    public async Task<Maybe<DettaglioAllegato>> DettaglioAllegatoAsync(Identity id)
    {
        var allegato = await BuildQuery().FirstOrDefaultAsync(x => x.Id == id);

        if (allegato is null)
        {
            return new Nothing<DettaglioAllegato>();
        }

        // The file is looked up by the record's id value and extension. A record without readable
        // content also returns Nothing, so a caller cannot tell a missing record from a missing
        // file.
        var (fileBytes, mimeType, isImmagine) = await fileService.LeggiFileAsync(allegato.Id.Value, allegato.Estensione, false);

        if (fileBytes == null || mimeType == null)
        {
            return new Nothing<DettaglioAllegato>();
        }

        return new DettaglioAllegato(fileBytes, allegato.NomeFile, mimeType).ToMaybe();
    }

    public async Task<Maybe<DettaglioAllegatoBase64>> DettaglioAllegatoBase64Async(Identity id)
    {
        var allegato = await BuildQuery()
            .FirstOrDefaultAsync(x => x.Id == id);

        if (allegato is null)
        {
            return new Nothing<DettaglioAllegatoBase64>();
        }

        // Same lookup as the byte version, but returns base64 text. Either a null base64 or a null
        // mime type gives Nothing.
        var (base64, mimeType, isImmagine) =
            await fileService.LeggiFileBase64Async(allegato.Id.Value, allegato.Estensione, false);

        if (base64 == null || mimeType == null)
        {
            return new Nothing<DettaglioAllegatoBase64>();
        }

        return new DettaglioAllegatoBase64(base64, allegato.NomeFile, mimeType).ToMaybe();
    }

    public async Task<PagedQueryResult<ListaAllegatiPerAggregateQueryModel>> ListaAllegatiPerAggregateAsync(
        ListaAllegatiPerAggregateQueryParameters parameters)
    {
        var identity = Identity.From(parameters.AggregateId);

        // Matching both owner type and owner id keeps out attachments of another aggregate type
        // that have the same id value.
        var query = BuildQuery().Where(x => x.AggregateId == identity && x.AggregateType == parameters.AggregateType);

        // The projection leaves Base64 empty and IsImmagine false, because the loop below fills
        // them after paging.
        var result = await QueryAsync(query, parameters, x =>
            new ListaAllegatiPerAggregateQueryModel(x.Id.Value, x.AggregateType, x.AggregateId.Value, x.NomeFile,
                x.Estensione, x.DimensioneByte, string.Empty, false));

        var listaAllegati = result.Items.ToList();

        // Reads files one after another for the current page only; a page of 20 items means 20
        // awaited reads. A missing file leaves Base64 as an empty string instead of failing.
        for (var index = 0; index < listaAllegati.Count; index++)
        {
            var (base64, _, isImmagine) =
                await fileService.LeggiFileBase64Async(listaAllegati[index].Id, listaAllegati[index].Estensione, true);

            listaAllegati[index] =
                listaAllegati[index] with {Base64 = base64 ?? string.Empty, IsImmagine = isImmagine};
        }

        // The total count comes from the paged query, so file reads never change it.
        return new PagedQueryResult<ListaAllegatiPerAggregateQueryModel>(listaAllegati, result.TotalItemsCount);
    }

    public async Task<RiepilogoAllegatiPerAggregate> RiepilogoAllegatiPerAggregateAsync(string aggregateType,
        Guid aggregateId)
    {
        // The count runs on the database over every matching record, with no paging.
        var count = await BuildQuery().Where(x => x.AggregateType == aggregateType && x.AggregateId == Identity.From(aggregateId))
            .CountAsync();

        return new RiepilogoAllegatiPerAggregate(aggregateType, aggregateId, count);
    }
}

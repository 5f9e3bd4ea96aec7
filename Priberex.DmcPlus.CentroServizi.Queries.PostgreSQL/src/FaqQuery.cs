/*
 * Reads FAQ aggregates for a paged list and a detail view. ListaFaqAsync narrows the base query
 * from BuildQuery by each search word, then passes it to QueryAsync with a projection.
 * DettaglioFaqAsync loads one aggregate by identity and maps it, or returns Nothing when none
 * matches. Optional publication dates become nullable values through Match.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Microsoft.EntityFrameworkCore;
using Priberex.DddInfrastructure.Core;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public class FaqQuery : EFAggregateRootQuery<Faq>, IFaqQuery
{
    public FaqQuery(IDbContextAccess dbContextAccess) : base(dbContextAccess)
    {
    }

    public async Task<PagedQueryResult<ListaFaqQueryModel>> ListaFaqAsync(ListaFaqQueryParameters parameters)
    {
        IQueryable<Faq> queryable = BuildQuery();

        // Runs of spaces give no empty fragments: "  faq  video" yields two, and blank text yields
        // none, so no filter is added.
        string[] searchTextFragments = parameters.SearchText.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);

        for (int i = 0; i < searchTextFragments.Length; i++)
        {
            // The loop-local copy gives each lambda its own fragment instead of capturing the
            // shared index.
            var searchTextFragment = searchTextFragments[i];

            // Successive Where calls are combined with AND, so every fragment must appear,
            // case-insensitively, in the title or the text.
            queryable = queryable.Where(x => EF.Functions.ILike(x.Titolo, $"%{searchTextFragment}%") || EF.Functions.ILike(x.Testo, $"%{searchTextFragment}%"));
        }

        return await QueryAsync(queryable, parameters, x => new ListaFaqQueryModel(x.Id.Value, x.Titolo, x.Testo, x.Data,
            x.DataInizioPubblicazione.Match(a => a, default(LocalDateTime?)),
            x.DataFinePubblicazione.Match(a => a, default(LocalDateTime?))));
    }

    public async Task<Maybe<DettaglioFaq>> DettaglioFaqAsync(Identity id)
    {
        Faq? entity = await BuildQuery().FirstOrDefaultAsync(x => x.Id == id);

        return entity == null
            ? new Nothing<DettaglioFaq>()
            : new DettaglioFaq(
                entity.Id.Value,
                entity.Titolo,
                entity.Testo,
                entity.Data,
                entity.DataInizioPubblicazione.Match(x => x, default(LocalDateTime?)),
                entity.DataFinePubblicazione.Match(x => x, default(LocalDateTime?)),
                entity.IdsCategorie.Select(x => x.Value),
                entity.Links.Select(x => new DettaglioLink(x.Url.Valore, x.Descrizione)),
                entity.ContieneVideo)
            .ToMaybe();
    }
}

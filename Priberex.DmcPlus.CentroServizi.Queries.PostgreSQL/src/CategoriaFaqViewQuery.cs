/*
 * Builds a paged list of FAQ categories from the CategoriaFaqView model. The search text is split
 * into words, and each word adds a case-insensitive name filter. The base QueryAsync then applies
 * the parameters and the projection to produce the paged result.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public class CategoriaFaqViewQuery : EFQuery<CategoriaFaqView>, ICategoriaFaqViewQuery
{
    public CategoriaFaqViewQuery(IDbContextAccess dbContextAccess) : base(dbContextAccess)
    {
    }

    public async Task<PagedQueryResult<ListaCategorieFaqQueryModel>> ListaCategorieFaqAsync(ListaCategorieFaqQueryParameters parameters)
    {
        var query = this.BuildQuery();
        // Splitting on spaces with RemoveEmptyEntries means "faq  rossi" gives ["faq","rossi"],
        // while blank text gives no fragments and therefore no filter.
        var searchtextFragments = parameters.SearchText.Split(new[] { " " },
            StringSplitOptions.RemoveEmptyEntries);
        foreach (var searchTextFragment in searchtextFragments)
        {
            // The Where calls are chained, so they combine with AND, and a name must contain every
            // fragment, with ILike ignoring case.
            query = query.Where(x =>
                EF.Functions.ILike(x.Nome, $"%{searchTextFragment}%"));
        }

        return await QueryAsync(query, parameters,
            x => new ListaCategorieFaqQueryModel(x.Id.Value, x.Nome, x.ColoreSfondo, x.ColoreTesto));
    }
}

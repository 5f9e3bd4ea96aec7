/*
 * Returns property owners as a paged list from PostgreSQL, optionally filtered by free search
 * text. Each space-separated word adds its own filter, so a row must match every word. The
 * filtered query, the parameters and a projection to the list model then go to the inherited
 * QueryAsync, which produces the paged result.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public class ProprietaViewQuery : EFQuery<ProprietaView>, IProprietaViewQuery
{
    public ProprietaViewQuery(IDbContextAccess dbContextAccess)
        : base(dbContextAccess)
    {
    }

    public async Task<PagedQueryResult<ListaProprietaQueryModel>> ListaProprietaAsync(ListaProprietaQueryParameters parameters)
    {
        var query = BuildQuery();

        // Null, empty or whitespace-only text leaves the query unfiltered; repeated spaces yield
        // no empty fragments.
        if (!string.IsNullOrWhiteSpace(parameters.SearchText))
        {
            // 'ILIKE' è lo specifico 'LIKE' (per stringhe) insensibile alle maiuscole di PostgreSQL
            // Vedi https://www.postgresql.org/docs/12/functions-matching.html#FUNCTIONS-LIKE
            var searchTextFragments = parameters.SearchText.Split(
                new[] { " " },
                StringSplitOptions.RemoveEmptyEntries);

            // Each pass chains another Where, combining with AND: "rossi 012" keeps only rows
            // matching both "rossi" and "012".
            for (int i = 0; i < searchTextFragments.Length; i++)
            {
                // Copying into a local means each lambda captures its own fragment rather than the
                // shared loop index.
                string searchTextFragment = searchTextFragments[i];

                // Codice and RagioneSociale match anywhere in the value, while PartitaIva matches
                // only as a prefix.
                query = query
                        .Where(x => EF.Functions.ILike(x.Codice, $"%{searchTextFragment}%") ||
                                    EF.Functions.ILike(x.RagioneSociale, $"%{searchTextFragment}%") ||
                                    EF.Functions.ILike(x.PartitaIva, $"{searchTextFragment}%"));
            }
        }

        return await QueryAsync(query, parameters, x => new ListaProprietaQueryModel(x.Id.Value, x.Codice, x.RagioneSociale, x.PartitaIva));
    }
}

/*
 * Produces the paged, searchable list of centres from the flat CentroView read model, not from the
 * aggregate. ListaCentriAsync narrows the base query by free text. It then hands the query, the
 * paging parameters and a projection into ListaCentriQueryModel to the base class's QueryAsync.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL
{
    public class CentroViewQuery : EFQuery<Domain.QueryModel.CentroView>, ICentroViewQuery
    {
        public CentroViewQuery(IDbContextAccess dbContextAccess) : base(dbContextAccess)
        {
        }
        
        public async Task<PagedQueryResult<ListaCentriQueryModel>> ListaCentriAsync(ListaCentriQueryParameters parameters)
        {
            var query = BuildQuery();

            // Null, empty or whitespace-only search text skips filtering entirely.
            if (!string.IsNullOrWhiteSpace(parameters.SearchText))
            {
                var searchTextFragments = parameters.SearchText.Split(" ", StringSplitOptions.RemoveEmptyEntries);

                foreach (var searchTextFragment in searchTextFragments)
                {
                    // Each fragment adds its own Where, so a row must match every fragment, but
                    // within one fragment any of the four columns may match. ILike is PostgreSQL's
                    // case-insensitive LIKE. Codice and Nome may contain the fragment anywhere,
                    // while Recapito and Proprieta must start with it. For example, "ros mi" keeps
                    // a row only if both "ros" and "mi" hit.
                    query = query.Where(x => EF.Functions.ILike(x.Codice, $"%{searchTextFragment}%")
                                          || EF.Functions.ILike(x.Nome, $"%{searchTextFragment}%")
                                          || EF.Functions.ILike(x.Recapito, $"{searchTextFragment}%")
                                          || EF.Functions.ILike(x.Proprieta, $"{searchTextFragment}%"));
                    
                }
            }

            return await QueryAsync(query, parameters, x => new ListaCentriQueryModel(x.Id.Value,
                                                                                      x.Codice,
                                                                                      x.Nome,
                                                                                      x.Recapito,
                                                                                      x.Proprieta));
        }
    }
}

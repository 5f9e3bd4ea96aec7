/*
 * Lists a property's customers as a paged result, keeping only view rows of the given Proprieta
 * and then only those matching every word of a free-text search. The filters are composed on an
 * IQueryable, so they run in PostgreSQL as ILIKE conditions before the query and a projection to
 * ListaClientiQueryModel are handed to QueryAsync.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL
{
    public class ClienteViewQuery : EFQuery<ClienteView>, IClienteViewQuery
    {
        public ClienteViewQuery(IDbContextAccess dbContextAccess) : base(dbContextAccess)
        {
        }

        public async Task<PagedQueryResult<ListaClientiQueryModel>> ListaClientiAsync(Proprieta proprieta, ListaClientiQueryParameters parameters)
        {
            var query = BuildQuery().Where(x => x.IdProprieta == proprieta.Id);

            // Words are split on spaces with empty entries dropped, so "  rossi mario " gives two
            // filters and a blank text adds none; SearchText must not be null.
            foreach (var searchTextFragment in parameters.SearchText.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Each word must occur, ignoring case, somewhere in the name, mobile or email;
                // chained Where calls AND the words, so "rossi gmail" matches a Rossi with a gmail
                // address.
                query = query.Where(x => EF.Functions.ILike(x.Denominazione, $"%{searchTextFragment}%") ||
                        EF.Functions.ILike(x.Cellulare, $"%{searchTextFragment}%") ||
                        EF.Functions.ILike(x.Email, $"%{searchTextFragment}%"));
            }

            return await QueryAsync(query, parameters, x => new ListaClientiQueryModel()
            {
                Id = x.Id.Value,
                Denominazione = x.Denominazione,
                Comune = x.Comune,
                Provincia = x.Provincia,
                Cellulare = x.Cellulare,
                Email = x.Email,
                Tipo = x.Tipo.Codice,
                DescrizioneTipo = x.Tipo.ToString(),
                NumeroAllegati = x.NumeroAllegati
            });
        }
    }
}

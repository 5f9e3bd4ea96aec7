/*
 * Read-only Entity Framework queries over Ponte aggregates. Each method starts from the base
 * class's BuildQuery, filters by id or by centre, and projects the rows into a detail model, a
 * paged list or a Guid-to-name dictionary for callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL
{
    public class PonteQuery : EFAggregateRootQuery<Ponte>, IPonteQuery
    {
        public PonteQuery(IDbContextAccess dbContextAccess) : base(dbContextAccess)
        {
        }

        public async Task<Maybe<DettaglioPonte>> DettaglioPonte(Identity id)
        {
            // FirstOrDefaultAsync yields null when no row matches, and that case is returned as
            // Nothing instead of an exception.
            var ponte = await BuildQuery()
                .FirstOrDefaultAsync(x => x.Id == id)
                .ConfigureAwait(false);

            if (ponte == null) return new Nothing<DettaglioPonte>();
            
            // The detail exposes the state's Codice, while the list below shows its Descrizione.
            return new DettaglioPonte
            {
                Id = ponte.Id.Value,
                Nome = ponte.Nome,
                Stato = ponte.Stato.Codice
            }.ToMaybe();
        }
        
        public async Task<PagedQueryResult<ListaPontiQueryModel>> ListaPontiAsync(Centro centro, ListaPontiQueryParameters parameters)
        {
            // The centre filter, the paging parameters and the row projection are passed together
            // to the base QueryAsync, which produces the PagedQueryResult.
            return await QueryAsync(
                BuildQuery().Where(x => 
                    x.IdCentro == centro.Id), parameters,
                (x) => new ListaPontiQueryModel
                {
                    Id = x.Id.Value,
                    Nome = x.Nome,
                    Stato = x.Stato.Descrizione
                }).ConfigureAwait(false);
        }

        public async Task<Dictionary<Guid, string>> DropDownPontiAsync(Centro centro)
        {
            // Only Ponte rows of the given centre whose state is Attivo are included, keyed by
            // their id's Guid value.
            return await BuildQuery()
                .Where(x => 
                    x.IdCentro == centro.Id && x.Stato == StatoPonte.Attivo)
                .OrderBy(x => x.Nome)
                .ToDictionaryAsync(x => x.Id.Value, x => x.Nome);
        }
    }
}

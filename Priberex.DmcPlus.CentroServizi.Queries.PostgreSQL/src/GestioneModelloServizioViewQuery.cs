/*
 * Answers read-side questions about service models from a view queried through Entity Framework,
 * with each method narrowing the base BuildQuery. The paged list keeps only models with no owning
 * centre and filters them by the words typed. The per-centre list gathers candidate models from
 * the database and then drops those the centre already uses, in memory. The usage check reports
 * whether a model has any centre using it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public class GestioneModelloServizioViewQuery : EFQuery<GestioneModelloServizioView>
    , IGestioneModelloServizioViewQuery
{
    public GestioneModelloServizioViewQuery(IDbContextAccess dbContextAccess)
        : base(dbContextAccess)
    {
    }

    public async Task<PagedQueryResult<ListaModelliServiziQueryModel>> ListaModelliServiziAsync(ListaModelliServiziQueryParameters parameters)
    {
        // Only models without an owning centre, where IdCentro is null, are listed.
        var query = BuildQuery()
            .Where(x => x.IdCentro == null);
        
        if (!string.IsNullOrWhiteSpace(parameters.SearchText))
        {
            // Empty entries are removed, so "ab  cd" yields "ab" and "cd". Each word adds its own
            // Where, so a row must match every word in its code, name or description,
            // case-insensitively through ILike.
            var searchTextFragments = parameters.SearchText.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var searchTextFragment in searchTextFragments)
            {
                query = query.Where(x => EF.Functions.ILike(x.Codice, $"%{searchTextFragment}%") ||
                                         EF.Functions.ILike(x.Nome, $"%{searchTextFragment}%") ||
                                         EF.Functions.ILike(x.Descrizione, $"%{searchTextFragment}%"));
            }
        }
        
        // The filtered query, the parameters and the row projection go to QueryAsync, which builds
        // the paged result.
        return await QueryAsync(query, parameters, x => new ListaModelliServiziQueryModel(x.Id.Value,
                x.IdCentro,
                x.Codice,
                x.Nome,
                x.Descrizione,
                x.CategoriaLavoro.Codice,
                x.CategoriaLavoro.ToString(),
                x.PrezzoUnitario,
                x.CambioStagionale,
                x.NumeroCentriUtilizzatori));
    }       

    public async Task<IEnumerable<ModelloServizioDisponibilePerCentroQueryModel>> ModelliServizioDisponibiliPerCentroAsync(Centro centro)
    {
        var idCentro = centro.Id.Value;
        // Shared models, the centre's own models and those it already uses are fetched. After
        // ToListAsync the projection runs in memory, and dropping rows where Utilizzato is true
        // leaves only shared or own models the centre does not yet use.
        return (await BuildQuery()
                .Where(x => x.IdCentro == null || x.IdCentro == idCentro|| x.IdsCentriUtilizzatori.Contains(idCentro))
                .ToListAsync())
            .Select(x => new ModelloServizioDisponibilePerCentroQueryModel(x.Id.Value,
                x.Codice,
                x.Nome,
                x.Descrizione,
                x.CategoriaLavoro.Codice,
                x.CategoriaLavoro.ToString(),
                x.PrezzoUnitario,
                x.CambioStagionale,
                x.IdsCentriUtilizzatori.Contains(idCentro),
                x.IdCentro == idCentro))
            .Where(x => !x.Utilizzato);
    }
    
    public async Task<bool> ModelloServizioUtilizzatoAsync(Identity idModelloServizio)
    {
        // Returns false both when no model has this id and when it has zero using centres.
        return await BuildQuery()
            .Where(x => x.Id == idModelloServizio)
            .AnyAsync(x => x.NumeroCentriUtilizzatori > 0);
    }
}

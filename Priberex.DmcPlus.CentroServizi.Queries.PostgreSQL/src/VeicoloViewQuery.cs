/*
 * Lists the vehicles of one owner from the vehicle view, optionally narrowed to one customer and
 * by free-text words, and returns one page of list models. Filters are stacked on one query, so
 * they combine with AND, and the base EFQuery runs it with the paging parameters and the
 * projection.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public class VeicoloViewQuery : EFQuery<VeicoloView>, IVeicoloViewQuery
{
    public VeicoloViewQuery(IDbContextAccess dbContextAccess) : base(dbContextAccess)
    {
    }

    public async Task<PagedQueryResult<ListaVeicoliQueryModel>> ListaVeicoliAsync(Proprieta proprieta, ListaVeicoliQueryParameters parameters)
    {
        // The owner filter is applied first, so every later filter only narrows that owner's
        // vehicles.
        var query = BuildQuery().Where(x => x.IdProprieta == proprieta.Id);

        // Guid.Empty means no customer was given, so the vehicles of every customer are listed.
        if (parameters.IdCliente != Guid.Empty)
        {
            // The Guid is wrapped in an Identity so the comparison matches the converted IdCliente
            // column.
            var idCliente = Identity.From(parameters.IdCliente);
            query = query.Where(x => x.IdCliente == idCliente);
        }

        // Each word must appear in the plate, brand, model or one of the names, as in the customer
        // list; a null or blank search text adds no filter.
        foreach (var searchTextFragment in (parameters.SearchText ?? string.Empty).Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries))
        {
            // ILike is PostgreSQL's case-insensitive LIKE; each word adds its own Where, so "fiat
            // panda" matches a vehicle with "Fiat" in Marca and "Panda" in Modello, but not one
            // holding only one of the two words.
            query = query.Where(x => EF.Functions.ILike(x.Targa, $"%{searchTextFragment}%") ||
                    EF.Functions.ILike(x.Marca, $"%{searchTextFragment}%") ||
                    EF.Functions.ILike(x.Modello, $"%{searchTextFragment}%") ||
                    EF.Functions.ILike(x.DenominazioneCliente, $"%{searchTextFragment}%") ||
                    EF.Functions.ILike(x.DenominazioneGestore, $"%{searchTextFragment}%") ||
                    EF.Functions.ILike(x.DenominazioneDriver, $"%{searchTextFragment}%"));
        }

        // The type and customer type are projected as their codes, and the type also as its
        // localised text in DescrizioneTipo.
        return await QueryAsync(query, parameters, x => new ListaVeicoliQueryModel()
        {
            Id = x.Id.Value,
            IdCliente = x.IdCliente.Value,
            Targa = x.Targa,
            Tipo = x.Tipo.Codice,
            DescrizioneTipo = x.Tipo.ToString(),
            Marca = x.Marca,
            Modello = x.Modello,
            TipoCliente = x.TipoCliente.Codice,
            DenominazioneCliente = x.DenominazioneCliente,
            DenominazioneGestore = x.DenominazioneGestore,
            DenominazioneDriver = x.DenominazioneDriver
        });
    }
}

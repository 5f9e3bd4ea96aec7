using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.Infrastructure.Services;
using Microsoft.EntityFrameworkCore;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

/// <summary>
/// FAQ views as seen by one centre: an FAQ is active while the current time is inside its
/// publication window, and read by the centre when the centre's id is among IdsCentriLettura.
/// </summary>
public class FaqViewQuery : EFQuery<FaqView>, IFaqViewQuery
{
    private readonly IJsonSerializerService jsonSerializerService;

    public FaqViewQuery(IDbContextAccess dbContextAccess, IJsonSerializerService jsonSerializerService) : base(dbContextAccess)
    {
        this.jsonSerializerService = jsonSerializerService;
    }

    public async Task<PagedQueryResult<ListaFaqAttiveQueryModel>> ListaFaqAttiveAsync(ListaFaqAttiveQueryParameters parameters, Centro centro)
    {
        var idCentro = centro.Id.Value;
        var query = FaqAttive();

        if (parameters.SoloNonLette)
        {
            query = query.Where(x => !x.IdsCentriLettura.Contains(idCentro));
        }

        // An FAQ is kept when it has at least one of the chosen categories; each category is
        // written in the JSON shape of the stored list, so JsonContains can match it.
        var categorie = parameters.Categorie.Select(c => jsonSerializerService.Serialize(new[] { new { c.Id } })).ToList();
        if (categorie.Any())
        {
            query = query.Where(x => categorie.Any(c => EF.Functions.JsonContains(x.Categorie, c)));
        }

        // Each word must appear in the title or in the text, as in the FAQ list.
        foreach (var searchTextFragment in parameters.SearchText.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries))
        {
            query = query.Where(x => EF.Functions.ILike(x.Titolo, $"%{searchTextFragment}%") || EF.Functions.ILike(x.Testo, $"%{searchTextFragment}%"));
        }

        return await QueryAsync(query, parameters, x => new ListaFaqAttiveQueryModel(x.Id.Value, x.Titolo, x.Testo, x.Data, x.ContieneVideo,
            x.IdsCentriLettura.Contains(idCentro),
            DettagliLink(x.Links), Categorie(x.Categorie)));
    }

    public async Task<NumeroFaqNonLetteQueryModel> NumeroFaqNonLetteAsync(Centro centro)
    {
        var idCentro = centro.Id.Value;
        var numero = await FaqAttive().CountAsync(x => !x.IdsCentriLettura.Contains(idCentro));
        return new NumeroFaqNonLetteQueryModel(numero);
    }

    public async Task<bool> CategoriaUtilizzataAsync(CategoriaFaq categoria)
    {
        var categoriaJson = jsonSerializerService.Serialize(new[] { new { Id = categoria.Id.Value } });
        return await BuildQuery().AnyAsync(x => EF.Functions.JsonContains(x.Categorie, categoriaJson));
    }

    /// <summary>
    /// Links and categories are read whole from their jsonb columns, then mapped in memory.
    /// </summary>
    private static IEnumerable<DettaglioLink> DettagliLink(IEnumerable<Link> links)
        => links.Select(l => new DettaglioLink(l.Url.Valore, l.Descrizione)).ToList();

    private static IEnumerable<ListaCategorieFaqQueryModel> Categorie(IEnumerable<ListaCategorieFaqViewModel> categorie)
        => categorie.Select(c => new ListaCategorieFaqQueryModel(c.Id, c.Nome, c.ColoreSfondo, c.ColoreTesto)).ToList();

    /// <summary>
    /// FAQs published now; a missing bound leaves that side of the window open.
    /// </summary>
    private IQueryable<FaqView> FaqAttive()
    {
        var adesso = LocalDateTime.FromDateTime(DateTime.Now);
        return BuildQuery().Where(x => (x.DataInizioPubblicazione == null || x.DataInizioPubblicazione <= adesso)
                                       && (x.DataFinePubblicazione == null || x.DataFinePubblicazione >= adesso));
    }
}

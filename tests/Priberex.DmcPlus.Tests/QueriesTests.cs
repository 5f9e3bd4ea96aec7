using NodaTime;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.Application.Services.CommandServices;
using Priberex.DmcPlus.Application.Services.QueryServices;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Xunit;

namespace Priberex.DmcPlus.Tests;

/// <summary>
/// Rules of the read side written in part 004 (FAQ and vehicle views) that the other job tests do not reach: the
/// category filter and the end of publication of the active FAQs, a category in use, the vehicle text search.
/// </summary>
[Collection(CollezioneDatabase.Nome)]
public class QueriesTests
{
    private readonly AmbienteDiProva ambiente;

    public QueriesTests(AmbienteDiProva ambiente) => this.ambiente = ambiente;

    private static string Nuovo(string prefisso) => prefisso + Guid.NewGuid().ToString("N")[..8];

    private async Task<Guid> CreaCategoriaAsync(string nome)
    {
        Assert.Empty(await ambiente.EseguiAsync<ICategoriaFaqCommandService>(s => s.CreaCategoriaFaqAsync(new CreaCategoriaFaqCommand(nome, "#FFFFFF", "#000000"))));
        return Assert.Single((await ambiente.EseguiAsync<ICategoriaFaqQueryService, PagedQueryResult<ListaCategorieFaqQueryModel>>(s =>
            s.ListaCategorieFaqAsync(new ListaCategorieFaqQueryParameters { SearchText = nome }))).Risultato.Items).Id;
    }

    private async Task CreaFaqAsync(string titolo, Guid idCategoria, LocalDateTime? finePubblicazione = null)
    {
        var adesso = LocalDateTime.FromDateTime(DateTime.Now);
        Assert.Empty(await ambiente.EseguiAsync<IFaqCommandService>(s => s.CreaFaqAsync(new CreaFaqCommand(titolo, "Testo", adesso.Date,
            adesso.PlusDays(-2), finePubblicazione, new List<Guid> { idCategoria }, new List<CreaLinkCommand>(), false))));
    }

    [Fact]
    public async Task Le_faq_attive_si_filtrano_per_categoria_e_finiscono_con_la_pubblicazione()
    {
        await ambiente.CreaCentroAsync();
        var officina = await CreaCategoriaAsync(Nuovo("Officina"));
        var gomme = await CreaCategoriaAsync(Nuovo("Gomme"));
        var prefisso = Nuovo("Faq");
        await CreaFaqAsync(prefisso + " ponte", officina);
        await CreaFaqAsync(prefisso + " cambio", gomme);
        await CreaFaqAsync(prefisso + " scaduta", officina, LocalDateTime.FromDateTime(DateTime.Now.AddDays(-1)));

        var attive = await ambiente.EseguiAsync<IFaqQueryService, PagedQueryResult<ListaFaqAttiveQueryModel>>(s => s.ListaFaqAttiveAsync(
            new ListaFaqAttiveQueryParameters { SearchText = prefisso, Categorie = new[] { new ListaCategorieFaqQueryModel(officina, "", "", "") } }));

        Assert.Empty(attive.Messaggi);
        Assert.Equal(prefisso + " ponte", Assert.Single(attive.Risultato.Items).Titolo);
    }

    [Fact]
    public async Task Una_categoria_usata_da_una_faq_non_si_elimina()
    {
        var nome = Nuovo("Usata");
        var categoria = await CreaCategoriaAsync(nome);
        await CreaFaqAsync(Nuovo("Faq"), categoria);

        var errore = await Assert.ThrowsAsync<DomainException>(() => ambiente.EseguiAsync<ICategoriaFaqCommandService>(s =>
            s.EliminaCategoriaFaqAsync(new EliminaCategoriaFaqCommand(categoria))));

        Assert.Equal("CF-01", Assert.Single(errore.Messages).Code);
        Assert.Single((await ambiente.EseguiAsync<ICategoriaFaqQueryService, PagedQueryResult<ListaCategorieFaqQueryModel>>(s =>
            s.ListaCategorieFaqAsync(new ListaCategorieFaqQueryParameters { SearchText = nome }))).Risultato.Items);
    }

    [Fact]
    public async Task La_lista_veicoli_cerca_ogni_parola_in_targa_marca_modello_e_nomi()
    {
        await ambiente.CreaCentroAsync();
        var cognome = Nuovo("Rossi");
        var idCliente = (await ambiente.EseguiAsync<IClienteCommandService, Guid>(s => s.CreaClienteB2CAsync(
            new CreaClienteB2CCommand { Nome = "Mario", Cognome = cognome, Email = "mario.rossi@posta.it" }))).Risultato;
        var driver = Nuovo("Verdi");
        var targa = Nuovo("T").ToUpperInvariant();
        foreach (var comando in new[]
        {
            new CreaVeicoloCommand { IdCliente = idCliente, Targa = targa, Tipo = "A", Marca = "Fiat", Modello = "Panda", DriverNome = "Luca", DriverCognome = driver },
            new CreaVeicoloCommand { IdCliente = idCliente, Targa = Nuovo("T").ToUpperInvariant(), Tipo = "A", Marca = "Fiat", Modello = "Tipo" }
        })
        {
            comando.BulloneAntifurto = "-";
            comando.ConsumoPneumaticiFreni = 1;
            Assert.Empty((await ambiente.EseguiAsync<IVeicoloCommandService, Guid>(s => s.CreaVeicoloAsync(comando))).Messaggi);
        }

        async Task<string[]> TargheAsync(string testo) =>
            (await ambiente.EseguiAsync<IVeicoloQueryService, PagedQueryResult<ListaVeicoliQueryModel>>(s =>
                s.ListaVeicoliAsync(new ListaVeicoliQueryParameters { SearchText = testo }))).Risultato.Items.Select(x => x.Targa).ToArray();

        Assert.Equal(new[] { targa }, await TargheAsync($"panda {cognome.ToLowerInvariant()}"));
        Assert.Equal(new[] { targa }, await TargheAsync(driver));
        Assert.Equal(2, (await TargheAsync($"fiat {cognome}")).Length);
    }
}

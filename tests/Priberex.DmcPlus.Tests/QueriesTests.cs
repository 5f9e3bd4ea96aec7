using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Npgsql;
using NodaTime;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.Application.Services;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.Application.Services.CommandServices;
using Priberex.DmcPlus.Application.Services.QueryServices;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
using Priberex.DmcPlus.Infrastructure.Security;
using Xunit;

namespace Priberex.DmcPlus.Tests;

/// <summary>
/// The jobs answered by the queries part 004 wrote: active and unread FAQs of the user's centre, the vehicle list of
/// the user's property. One database for the class, with one property and one centre the user works in.
/// </summary>
public class QueriesTests : IClassFixture<QueriesTests.Centro>
{
    private readonly Centro centro;

    public QueriesTests(Centro centro) => this.centro = centro;

    [Fact]
    public async Task Le_faq_attive_si_filtrano_per_categoria_e_per_lettura_del_centro()
    {
        await centro.Esegui<ICategoriaFaqCommandService>(s => s.CreaCategoriaFaqAsync(new CreaCategoriaFaqCommand("Officina", "#FFFFFF", "#000000")));
        await centro.Esegui<ICategoriaFaqCommandService>(s => s.CreaCategoriaFaqAsync(new CreaCategoriaFaqCommand("Gomme", "#FFFFFF", "#000000")));
        var categorie = (await centro.Esegui<ICategoriaFaqQueryService, PagedQueryResult<ListaCategorieFaqQueryModel>>(
            s => s.ListaCategorieFaqAsync(new ListaCategorieFaqQueryParameters()))).Items.ToDictionary(x => x.Nome, x => x.Id);

        var adesso = LocalDateTime.FromDateTime(DateTime.Now);
        async Task CreaFaq(string titolo, string categoria, LocalDateTime? fine) =>
            await centro.Esegui<IFaqCommandService>(s => s.CreaFaqAsync(new CreaFaqCommand(titolo, "Testo", adesso.Date, adesso.PlusDays(-1), fine,
                new List<Guid> { categorie[categoria] }, new List<CreaLinkCommand> { new("https://example.org/guida", "Guida") }, false)));
        await CreaFaq("Ponte sollevatore", "Officina", null);
        await CreaFaq("Cambio stagionale", "Gomme", adesso.PlusDays(10));
        await CreaFaq("Vecchio avviso", "Officina", adesso.PlusDays(-1));

        var tutte = await centro.Esegui<IFaqQueryService, PagedQueryResult<ListaFaqQueryModel>>(s => s.ListaFaqAsync(new ListaFaqQueryParameters()));
        var idPonte = tutte.Items.Single(x => x.Titolo == "Ponte sollevatore").Id;
        await centro.Esegui<IFaqCommandService>(s => s.CreaLetturaFaqAsync(new CreaLetturaFaqCommand(idPonte)));

        var officina = await centro.Esegui<IFaqQueryService, PagedQueryResult<ListaFaqAttiveQueryModel>>(s => s.ListaFaqAttiveAsync(
            new ListaFaqAttiveQueryParameters { Categorie = new[] { new ListaCategorieFaqQueryModel(categorie["Officina"], "Officina", "", "") } }));
        var faq = Assert.Single(officina.Items);
        Assert.Equal("Ponte sollevatore", faq.Titolo);
        Assert.True(faq.Letta);
        Assert.Equal("https://example.org/guida", Assert.Single(faq.Links).Url);
        Assert.Equal("Officina", Assert.Single(faq.Categorie).Nome);

        var nonLette = await centro.Esegui<IFaqQueryService, PagedQueryResult<ListaFaqAttiveQueryModel>>(
            s => s.ListaFaqAttiveAsync(new ListaFaqAttiveQueryParameters { SoloNonLette = true }));
        Assert.Equal("Cambio stagionale", Assert.Single(nonLette.Items).Titolo);
        Assert.Equal(1, (await centro.Esegui<IFaqQueryService, NumeroFaqNonLetteQueryModel>(s => s.NumeroFaqNonLetteAsync())).Numero);
    }

    [Fact]
    public async Task La_lista_veicoli_cerca_per_targa_marca_e_cliente()
    {
        var idRossi = await centro.Esegui<IClienteCommandService, Guid>(s => s.CreaClienteB2CAsync(new CreaClienteB2CCommand
            { Nome = "Mario", Cognome = "Rossi", Cellulare = "3331234567", Email = "mario.rossi@example.org" }));
        var idBianchi = await centro.Esegui<IClienteCommandService, Guid>(s => s.CreaClienteB2CAsync(new CreaClienteB2CCommand
            { Nome = "Anna", Cognome = "Bianchi", Cellulare = "3337654321", Email = "anna.bianchi@example.org" }));
        await centro.Esegui<IVeicoloCommandService, Guid>(s => s.CreaVeicoloAsync(new CreaVeicoloCommand
            { IdCliente = idRossi, Targa = "AB123CD", Tipo = "A", Marca = "Fiat", Modello = "Panda", DriverNome = "Luca", DriverCognome = "Verdi" }));
        await centro.Esegui<IVeicoloCommandService, Guid>(s => s.CreaVeicoloAsync(new CreaVeicoloCommand
            { IdCliente = idRossi, Targa = "ZZ999ZZ", Tipo = "M", Marca = "Ducati", Modello = "Monster" }));

        var panda = await centro.Esegui<IVeicoloQueryService, PagedQueryResult<ListaVeicoliQueryModel>>(
            s => s.ListaVeicoliAsync(new ListaVeicoliQueryParameters { SearchText = "fiat panda" }));
        var veicolo = Assert.Single(panda.Items);
        Assert.Equal(("AB123CD", idRossi, "Luca Verdi"), (veicolo.Targa, veicolo.IdCliente, veicolo.DenominazioneDriver));
        Assert.Contains("Rossi", veicolo.DenominazioneCliente);

        var diRossi = await centro.Esegui<IVeicoloQueryService, PagedQueryResult<ListaVeicoliQueryModel>>(
            s => s.ListaVeicoliAsync(new ListaVeicoliQueryParameters { SearchText = "rossi", IdCliente = idRossi }));
        Assert.Equal(new[] { "AB123CD", "ZZ999ZZ" }, diRossi.Items.Select(x => x.Targa).OrderBy(x => x));
        var diBianchi = await centro.Esegui<IVeicoloQueryService, PagedQueryResult<ListaVeicoliQueryModel>>(
            s => s.ListaVeicoliAsync(new ListaVeicoliQueryParameters { IdCliente = idBianchi }));
        Assert.Empty(diBianchi.Items);
    }

    /// <summary>
    /// A fresh database with the schema, one property P-Q and its centre C-Q; the current user works in C-Q.
    /// </summary>
    public sealed class Centro : IAsyncLifetime
    {
        private readonly ServiceProvider provider;
        private readonly string connectionString;

        public Centro()
        {
            connectionString = new NpgsqlConnectionStringBuilder(
                Environment.GetEnvironmentVariable("ConnectionStrings__CentroServizi") ?? "Host=localhost;Username=postgres;Password=postgres")
            {
                Database = "queries_" + Guid.NewGuid().ToString("N")
            }.ConnectionString;
            var configuration = new ConfigurationBuilder()
                .AddInMemoryCollection(new Dictionary<string, string?> { ["ConnectionStrings:CentroServizi"] = connectionString })
                .Build();
            var services = new ServiceCollection().AddDmcPlus(configuration);
            services.AddSingleton<ISecurityContext>(new Utente());
            services.AddSingleton<ICurrentUserInfoProvider>(new Utente());
            provider = services.BuildServiceProvider();
        }

        public async Task InitializeAsync()
        {
            await Esegui<CentroServiziDbContext>(db => db.CreaSchemaAsync());
            await Esegui<IProprietaCommandService>(s => s.CreaProprietaAsync(new CreaProprietaCommand
                { CodiceProprieta = "P-Q", RagioneSociale = "Gomme Srl", PartitaIva = "01234567890" }));
            await Esegui<ICentroCommandService>(s => s.CreaCentroAsync(new CreaCentroCommand
            {
                CodiceProprieta = "P-Q", CodiceCentro = "C-Q", NomeCentro = "Centro Q", Email = "centro@example.org", Indirizzo = "Via Roma",
                NumeroCivico = "1", Cap = "20100", Localita = "Milano", Comune = "Milano", Provincia = "MI", Nazione = "IT"
            }));
        }

        public async Task DisposeAsync()
        {
            await Esegui<CentroServiziDbContext>(db => db.Database.EnsureDeletedAsync());
            await provider.DisposeAsync();
        }

        /// <summary>Runs one job in its own scope, as one request of the host would.</summary>
        public async Task<T> Esegui<TService, T>(Func<TService, Task<T>> job) where TService : notnull
        {
            await using var scope = provider.CreateAsyncScope();
            return await job(scope.ServiceProvider.GetRequiredService<TService>());
        }

        public Task Esegui<TService>(Func<TService, Task> job) where TService : notnull
            => Esegui<TService, bool>(async s => { await job(s); return true; });
    }

    private sealed class Utente : ISecurityContext, ICurrentUserInfoProvider
    {
        public bool IsErp => false;
        public bool IsCrm => false;
        public string CurrentUserUsername => "mario";
        public string? CurrentUserCodiceCentro => "C-Q";
        public Guid? IdAddetto => null;
        public UserInfo CurrentUserInfo => new("mario");
    }
}

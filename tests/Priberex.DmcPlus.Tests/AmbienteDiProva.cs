using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Npgsql;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.Application.Services;
using Priberex.DmcPlus.Application.Services.CommandServices;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Priberex.DmcPlus.Infrastructure.Security;
using Xunit;

namespace Priberex.DmcPlus.Tests;

[CollectionDefinition(Nome)]
public class CollezioneDatabase : ICollectionFixture<AmbienteDiProva>
{
    public const string Nome = "Database";
}

/// <summary>
/// The back end as the program starts it: one fresh database per test run, the container built through the
/// composition root, the schema and initial data created at start, and a current user the tests set.
/// </summary>
public sealed class AmbienteDiProva : IAsyncLifetime
{
    private readonly NpgsqlConnectionStringBuilder connessione;

    public AmbienteDiProva()
    {
        connessione = new NpgsqlConnectionStringBuilder(
            Environment.GetEnvironmentVariable("ConnectionStrings__CentroServizi")
            ?? "Host=localhost;Username=postgres;Password=postgres")
        {
            Database = "centroservizi_prova_" + Guid.NewGuid().ToString("N")[..12]
        };
        CartellaFile = Path.Combine(Path.GetTempPath(), connessione.Database);
        Configurazione = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["ConnectionStrings:CentroServizi"] = connessione.ConnectionString,
            ["FileService:StoragePath"] = CartellaFile
        }).Build();
        Servizi = new ServiceCollection()
            .AddDmcPlus(Configurazione)
            .AddScoped<ISecurityContext>(_ => Utente)
            .AddScoped<ICurrentUserInfoProvider>(_ => Utente)
            .BuildServiceProvider();
    }

    public UtenteDiProva Utente { get; } = new();
    public IConfigurationRoot Configurazione { get; }
    public ServiceProvider Servizi { get; }
    public string CartellaFile { get; }

    public async Task InitializeAsync()
    {
        await using var scope = Servizi.CreateAsyncScope();
        await scope.ServiceProvider.CreaSchemaEDatiInizialiAsync();
    }

    public async Task DisposeAsync()
    {
        await Servizi.DisposeAsync();
        NpgsqlConnection.ClearAllPools();
        await using var connection = new NpgsqlConnection(new NpgsqlConnectionStringBuilder(connessione.ConnectionString) { Database = "postgres" }.ConnectionString);
        await connection.OpenAsync();
        await using var drop = new NpgsqlCommand($"DROP DATABASE IF EXISTS \"{connessione.Database}\" WITH (FORCE)", connection);
        await drop.ExecuteNonQueryAsync();
        if (Directory.Exists(CartellaFile))
            Directory.Delete(CartellaFile, true);
    }

    /// <summary>Calls a service in a scope of its own, as one request would; gives its result and validation messages.</summary>
    public async Task<Esito<T>> EseguiAsync<TServizio, T>(Func<TServizio, Task<T>> chiamata) where TServizio : notnull
    {
        await using var scope = Servizi.CreateAsyncScope();
        var risultato = await chiamata(scope.ServiceProvider.GetRequiredService<TServizio>());
        return new Esito<T>(risultato, scope.ServiceProvider.GetRequiredService<IValidationContextFactory>().Messages.ToList());
    }

    /// <summary>Calls a service that returns nothing; gives its validation messages.</summary>
    public async Task<IReadOnlyList<Message>> EseguiAsync<TServizio>(Func<TServizio, Task> chiamata) where TServizio : notnull
        => (await EseguiAsync<TServizio, bool>(async s => { await chiamata(s); return true; })).Messaggi;

    /// <summary>Reads (or prepares) data through the container in a scope of its own: repositories, factories.</summary>
    public async Task<T> LeggiAsync<T>(Func<IServiceProvider, Task<T>> lettura)
    {
        await using var scope = Servizi.CreateAsyncScope();
        return await lettura(scope.ServiceProvider);
    }

    /// <summary>
    /// A property and a centre with new codes, created through their jobs; the centre becomes the current
    /// user's, with its first staff member as the current operator.
    /// </summary>
    public async Task<CentroDiProva> CreaCentroAsync(bool usaVersioneLight = false)
    {
        var codice = Guid.NewGuid().ToString("N")[..8].ToUpperInvariant();
        Assert.Empty(await EseguiAsync<IProprietaCommandService>(s => s.CreaProprietaAsync(new CreaProprietaCommand
        {
            CodiceProprieta = "P" + codice, RagioneSociale = "Proprietà " + codice, PartitaIva = "01234567890"
        })));
        Assert.Empty(await EseguiAsync<ICentroCommandService>(s => s.CreaCentroAsync(new CreaCentroCommand
        {
            CodiceProprieta = "P" + codice, CodiceCentro = "C" + codice, NomeCentro = "Centro " + codice,
            Email = "centro@officina.it", Indirizzo = "Via Roma", NumeroCivico = "1", Cap = "20100", Localita = "Milano",
            Comune = "Milano", Provincia = "MI", Nazione = "IT", UsaVersioneLight = usaVersioneLight
        })));
        var centro = await LeggiAsync(async sp =>
        {
            var c = (await sp.GetRequiredService<ICentroRepository>().FindByCodiceCentroAsync(CodiceCentro.Parse("C" + codice))).ForceGetValue();
            var addetto = await sp.GetRequiredService<IAddettoRepository>().AddettoInizialeCentroAsync(c);
            return new CentroDiProva(c.IdProprieta.Value, "P" + codice, c.Id.Value, "C" + codice, addetto.Match(a => a.Id.Value, Guid.Empty));
        });
        Utente.CodiceCentro = centro.CodiceCentro;
        Utente.IdAddetto = centro.IdAddettoIniziale;
        Utente.IsCrm = Utente.IsErp = false;
        return centro;
    }
}

public sealed record Esito<T>(T Risultato, IReadOnlyList<Message> Messaggi);

public sealed record CentroDiProva(Guid IdProprieta, string CodiceProprieta, Guid IdCentro, string CodiceCentro, Guid IdAddettoIniziale);

/// <summary>The current user of the tests, as the host would hand it in.</summary>
public sealed class UtenteDiProva : ISecurityContext, ICurrentUserInfoProvider
{
    public string Username { get; set; } = "prova";
    public string? CodiceCentro { get; set; }
    public Guid? IdAddetto { get; set; }
    public bool IsCrm { get; set; }
    public bool IsErp { get; set; }

    public string CurrentUserUsername => Username;
    public string? CurrentUserCodiceCentro => CodiceCentro;
    public UserInfo CurrentUserInfo => new(Username);
}

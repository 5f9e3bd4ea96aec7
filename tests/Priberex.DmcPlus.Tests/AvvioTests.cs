/*
 * Smoke tests of the assembled back end on the shared database fixture: every application service
 * that the composition root registers must resolve from a scope, and a Ponte created through its
 * command service must come back from the query service for the current centre.
 */
using Microsoft.Extensions.DependencyInjection;
using Priberex.DmcPlus.Application.Services;
using Priberex.DmcPlus.Application.Services.CommandServices;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.Application.Services.QueryServices;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Xunit;

namespace Priberex.DmcPlus.Tests;

[Collection(CollezioneDatabase.Nome)]
public class AvvioTests
{
    private readonly AmbienteDiProva ambiente;

    public AvvioTests(AmbienteDiProva ambiente) => this.ambiente = ambiente;

    [Fact]
    public async Task Ogni_servizio_applicativo_registrato_si_risolve()
    {
        // The registrations are read from a fresh collection rather than from the built provider,
        // and only those whose namespace starts with that of ServiceCollectionExtensions are kept;
        // the Contains check makes sure the filter matched something, since an empty list would
        // let the loop pass with nothing checked.
        var servizi = new ServiceCollection().AddDmcPlus(ambiente.Configurazione)
            .Where(d => d.ServiceType.Namespace?.StartsWith(typeof(ServiceCollectionExtensions).Namespace!) == true)
            .Select(d => d.ServiceType).Distinct().ToList();
        Assert.Contains(typeof(IPonteCommandService), servizi);

        await using var scope = ambiente.Servizi.CreateAsyncScope();
        foreach (var servizio in servizi)
            Assert.NotNull(scope.ServiceProvider.GetRequiredService(servizio));
    }

    [Fact]
    public async Task Un_ponte_creato_nel_centro_corrente_compare_nella_lista()
    {
        await ambiente.CreaCentroAsync();

        Assert.Empty(await ambiente.EseguiAsync<IPonteCommandService>(s => s.CreaPonteAsync(new CreaPonteCommand { Nome = "Ponte 1" })));

        var lista = await ambiente.EseguiAsync<IPonteQueryService, CentroServizi.Contracts.QueryModels.ListaPontiQueryModel[]>(
            async s => (await s.ListaPontiAsync(new ListaPontiQueryParameters())).Items.ToArray());
        Assert.Equal("Ponte 1", Assert.Single(lista.Risultato).Nome);
    }
}

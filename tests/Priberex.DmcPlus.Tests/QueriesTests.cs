/*
 * Checks the read side against the collection fixture `ambiente`, which xUnit shares with every
 * test class in the same collection. Each test first builds its own rows through command services
 * and asserts that they return no messages, because every later read relies on that data. It then
 * reads the rows back through query services, or through repositories and queries that it resolves
 * from a service provider. Names come from Nuovo so that text searches match only this test's
 * rows. Text searches also use Assert.Single, which needs exactly one match.
 */
using Microsoft.Extensions.DependencyInjection;
using NodaTime;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.Application.Services.CommandServices;
using Priberex.DmcPlus.Application.Services.QueryServices;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Factories;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Xunit;
using MarcaPneumatico = Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MarcaPneumatico;

namespace Priberex.DmcPlus.Tests;

/// <summary>
/// Rules of the read side (FAQ and vehicle views) that the other job tests do not reach: the
/// category filter and the end of publication of the active FAQs, a category in use, the vehicle text search;
/// and the look-ups that the host calls directly (tyres, details of a user, a service model and a
/// check model, the check models of a template).
/// </summary>
[Collection(CollezioneDatabase.Nome)]
public class QueriesTests
{
    /// <summary>
    /// Shared fixture injected by xUnit, so no test here may assume an empty database.
    /// </summary>
    private readonly AmbienteDiProva ambiente;

    public QueriesTests(AmbienteDiProva ambiente) => this.ambiente = ambiente;

    /// <summary>
    /// Appends the first 8 of the 32 hex digits of a new GUID in "N" format, for example "Officina"
    /// + "3f2a9c1b", so that a search by the result finds only this call's row.
    /// </summary>
    private static string Nuovo(string prefisso) => prefisso + Guid.NewGuid().ToString("N")[..8];

    private async Task<Guid> CreaCategoriaAsync(string nome)
    {
        // Colours are fixed, because only the name matters to these tests.
        Assert.Empty(await ambiente.EseguiAsync<ICategoriaFaqCommandService>(s => s.CreaCategoriaFaqAsync(new CreaCategoriaFaqCommand(nome, "#FFFFFF", "#000000"))));
        // The id is found by searching for the name, and Assert.Single needs the search to return
        // exactly one category, so callers pass a name made by Nuovo.
        return Assert.Single((await ambiente.EseguiAsync<ICategoriaFaqQueryService, PagedQueryResult<ListaCategorieFaqQueryModel>>(s =>
            s.ListaCategorieFaqAsync(new ListaCategorieFaqQueryParameters { SearchText = nome }))).Risultato.Items).Id;
    }

    private async Task CreaFaqAsync(string titolo, Guid idCategoria, LocalDateTime? finePubblicazione = null)
    {
        // Local clock time without a zone, the same clock the expired FAQ in the first test uses
        // for its end.
        var adesso = LocalDateTime.FromDateTime(DateTime.Now);
        // The publication start is two days back, so each FAQ is already published when it is
        // read. A null end leaves the end unset, and the expired FAQ passes yesterday instead.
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
        // Three FAQs share one prefix. "ponte" is in officina and still published, "cambio" is in
        // the other category, and "scaduta" is in officina but ended yesterday.
        await CreaFaqAsync(prefisso + " scaduta", officina, LocalDateTime.FromDateTime(DateTime.Now.AddDays(-1)));

        // Only the id of the category model is filled, and the empty strings are enough for the
        // filter to match. Searching by the prefix leaves out FAQs made by other tests.
        var attive = await ambiente.EseguiAsync<IFaqQueryService, PagedQueryResult<ListaFaqAttiveQueryModel>>(s => s.ListaFaqAttiveAsync(
            new ListaFaqAttiveQueryParameters { SearchText = prefisso, Categorie = new[] { new ListaCategorieFaqQueryModel(officina, "", "", "") } }));

        Assert.Empty(attive.Messaggi);
        // Only "ponte" passes both rules: "cambio" is left out by category and "scaduta" by its
        // past end.
        Assert.Equal(prefisso + " ponte", Assert.Single(attive.Risultato.Items).Titolo);
    }

    [Fact]
    public async Task Una_categoria_usata_da_una_faq_non_si_elimina()
    {
        var nome = Nuovo("Usata");
        var categoria = await CreaCategoriaAsync(nome);
        await CreaFaqAsync(Nuovo("Faq"), categoria);

        // This rule surfaces as a thrown DomainException, not as returned messages like the other
        // commands here.
        var errore = await Assert.ThrowsAsync<DomainException>(() => ambiente.EseguiAsync<ICategoriaFaqCommandService>(s =>
            s.EliminaCategoriaFaqAsync(new EliminaCategoriaFaqCommand(categoria))));

        // Exactly one message is expected, with code "CF-01".
        Assert.Equal("CF-01", Assert.Single(errore.Messages).Code);
        // After the failed delete, the category is still found by its name.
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
        // Plates are upper case, and the plate is the value the searches return.
        var targa = Nuovo("T").ToUpperInvariant();
        foreach (var comando in new[]
        {
            new CreaVeicoloCommand { IdCliente = idCliente, Targa = targa, Tipo = "A", Marca = "Fiat", Modello = "Panda", DriverNome = "Luca", DriverCognome = driver },
            new CreaVeicoloCommand { IdCliente = idCliente, Targa = Nuovo("T").ToUpperInvariant(), Tipo = "A", Marca = "Fiat", Modello = "Tipo" }
        })
        {
            // Both vehicles need these two values set before they are created, so the loop sets
            // them on each command.
            comando.BulloneAntifurto = "-";
            comando.ConsumoPneumaticiFreni = 1;
            Assert.Empty((await ambiente.EseguiAsync<IVeicoloCommandService, Guid>(s => s.CreaVeicoloAsync(comando))).Messaggi);
        }

        // Returns only the plates of the matching vehicles, so each assertion compares plates.
        async Task<string[]> TargheAsync(string testo) =>
            (await ambiente.EseguiAsync<IVeicoloQueryService, PagedQueryResult<ListaVeicoliQueryModel>>(s =>
                s.ListaVeicoliAsync(new ListaVeicoliQueryParameters { SearchText = testo }))).Risultato.Items.Select(x => x.Targa).ToArray();

        // Both words must match. "panda" matches only the first vehicle, and the customer's
        // surname, given in lower case while stored with a capital, matches both, so the search
        // ignores case.
        Assert.Equal(new[] { targa }, await TargheAsync($"panda {cognome.ToLowerInvariant()}"));
        // The driver's surname is set only on the first vehicle.
        Assert.Equal(new[] { targa }, await TargheAsync(driver));
        // "fiat" and the customer's surname match both vehicles, so both plates come back.
        Assert.Equal(2, (await TargheAsync($"fiat {cognome}")).Length);
    }

    // ---- Look-ups the host calls directly -----------------------------------------------------------

    private Task<T> Consulta<TQuery, T>(Func<TQuery, Task<T>> chiamata) where TQuery : notnull =>
        ambiente.LeggiAsync(sp => chiamata(sp.GetRequiredService<TQuery>()));

    /// <summary>
    /// Builds a check model with two negative-outcome reasons. The flag right after the reasons is
    /// true only when value checks are passed, and the detail test reads it back as
    /// UsaControlliValori.
    /// </summary>
    private static ModelloControlloCommand ComandoModello(string codice, string nome, List<ControlloValoreCommand> controlliValore) =>
        new(false, default, "C", "A", codice, nome, nome + "?", "A", "SP", true, true, false, true, "M",
            [new MotivazioneEsitoNegativoCommand("Basso"), new MotivazioneEsitoNegativoCommand("Rotto")], true, controlliValore.Count > 0, true, controlliValore);

    /// <summary>
    /// The code must be unique, because the new model's id is read back by code from the
    /// repository.
    /// </summary>
    private async Task<Guid> CreaModelloControlloAsync(string codice, string nome, params ControlloValoreCommand[] controlliValore)
    {
        Assert.Empty(await ambiente.EseguiAsync<IModelloControlloCommandService>(s => s.CreaModelloControlloAsync(ComandoModello(codice, nome, controlliValore.ToList()))));
        return await ambiente.LeggiAsync(async sp => (await sp.GetRequiredService<IModelloControlloMasterCheckRepository>().FindByCodice(codice)).Id.Value);
    }

    /// <summary>
    /// A value check with two choices, "F" and "C", and "C" as the negative threshold. The template
    /// view later reads type "SS" back as SceltaSingola.
    /// </summary>
    private static readonly ControlloValoreCommand Temperatura =
        new("SS", "°C", [new ValoreControlloValoreCommand("F", "Freddo"), new ValoreControlloValoreCommand("C", "Caldo")], "C");

    [Fact]
    public async Task Le_marche_e_le_liste_dei_pneumatici_danno_i_valori_del_sistema()
    {
        var marche = (await Consulta<IMarcaPneumaticoQuery, IEnumerable<MarcaPneumaticoQueryModel>>(q => q.GetAllAsync())).ToList();
        // Expects exactly these six brands in alphabetical order, so any extra brand in the
        // database fails this test.
        Assert.Equal(["Altro", "Bridgestone", "Continental", "Goodyear", "Michelin", "Pirelli"], marche.Select(m => m.Nome));
        // The drop-down must map the same ids to the same names as the full list.
        Assert.Equal(marche.ToDictionary(m => m.Id, m => m.Nome), await Consulta<IMarcaPneumaticoQuery, Dictionary<Guid, string>>(q => q.DropDownMarchePneumaticoAsync()));
        var michelin = (await Consulta<IMarcaPneumaticoQuery, Maybe<MarcaPneumatico>>(q => q.FindByMarcaAsync("Michelin"))).ForceGetValue();
        Assert.Equal((marche.Single(m => m.Nome == "Michelin").Id, "Michelin"), (michelin.Id.Value, michelin.Nome));
        // An unknown brand gives an empty Maybe instead of throwing.
        Assert.True((await Consulta<IMarcaPneumaticoQuery, Maybe<MarcaPneumatico>>(q => q.FindByMarcaAsync("Nessuna"))).IsNothing);

        // The service is taken out of the callback, and its three lists are read after it.
        var pneumatici = await ambiente.LeggiAsync(sp => Task.FromResult(sp.GetRequiredService<IPneumaticoQuery>()));
        Assert.Equal([("E", "Estivo"), ("I", "Invernale"), ("A", "All seasons"), ("-", "Non impostata")],
            pneumatici.CategoriePneumatico().Select(c => (c.Codice, c.Descrizione)).ToArray());
        // Destinations are sorted by code before the comparison, so only their set counts.
        // Categories and rim types must also match in the order they are returned.
        Assert.Equal([("-", "Da definire"), ("C", "Cliente"), ("D", "Deposito"), ("S", "Smaltimento")],
            pneumatici.DestinazioniPneumaticoSmontato().Select(d => (d.Codice, d.Descrizione)).OrderBy(d => d.Codice).ToArray());
        Assert.Equal([("N", "Nessuno"), ("F", "Ferro"), ("L", "Lega")], pneumatici.TipiCerchio().Select(t => (t.Codice, t.Descrizione)).ToArray());
    }

    [Fact]
    public async Task I_dettagli_di_utente_modello_servizio_e_modello_controllo_danno_i_dati_salvati()
    {
        var centro = await ambiente.CreaCentroAsync();
        var username = Nuovo("utente");
        // Password and confirmation are equal, and the user is bound to the centre just created.
        Assert.Empty(await ambiente.EseguiAsync<IUtenteCommandService>(s => s.CreaUtenteAsync(new CreaUtenteCommand(
            "Mario Rossi", "mario.rossi@officina.it", username, "Segreta1", "Segreta1", "CONSULENTE", [centro.IdCentro]))));
        // Filters by exact username, because the search text can also match other users.
        var idUtente = (await ambiente.EseguiAsync<IUtenteQueryService, PagedQueryResult<ListaUtentiQueryModel>>(s => s.ListaUtentiAsync(
            new ListaUtentiQueryParameters { SearchText = username }))).Risultato.Items.Single(u => u.Username == username).Id;
        var utente = (await Consulta<IUtenteQuery, Maybe<DettaglioUtente>>(q => q.DettaglioUtenteAsync(Identity.From(idUtente)))).ForceGetValue();
        Assert.Equal((idUtente, "Mario Rossi", username, "mario.rossi@officina.it", "CONSULENTE", true, centro.IdCentro),
            (utente.Id, utente.Denominazione, utente.Username, utente.Email, utente.Profilo, utente.Abilitato, Assert.Single(utente.IdsCentriSelezionati)));
        // A newly generated identity matches no user, so the result is empty.
        Assert.True((await Consulta<IUtenteQuery, Maybe<DettaglioUtente>>(q => q.DettaglioUtenteAsync(Identity.NewIdentity()))).IsNothing);

        var codiceServizio = Nuovo("S").ToUpperInvariant();
        Assert.Empty(await ambiente.EseguiAsync<IModelloServizioCommandService>(s => s.CreaModelloServizoAsync(
            new CreaModelloServizioCommand("SP", codiceServizio, "Cambio gomme", "Smontaggio e montaggio", 40m, true))));
        var idServizio = Assert.Single((await ambiente.EseguiAsync<IModelloServizioQueryService, PagedQueryResult<ListaModelliServiziQueryModel>>(s =>
            s.ListaModelliServiziAsync(new ListaModelliServiziQueryParameters { SearchText = codiceServizio }))).Risultato.Items).Id;
        // The whole detail is compared with one expected instance, so the equality of its type
        // decides whether they match.
        Assert.Equal(new DettaglioModelloServizio(idServizio, "SP", codiceServizio, "Cambio gomme", "Smontaggio e montaggio", 40m, true),
            (await Consulta<IModelloServizioQuery, Maybe<DettaglioModelloServizio>>(q => q.DettaglioModelloServizioAsync(Identity.From(idServizio)))).ForceGetValue());

        var codiceModello = Nuovo("MC").ToUpperInvariant();
        var idModello = await CreaModelloControlloAsync(codiceModello, "Temperatura", Temperatura);
        var modello = (await Consulta<IModelloControlloQuery, Maybe<DettaglioModelloControllo>>(q => q.DettaglioModelloControlloAsync(Identity.From(idModello)))).ForceGetValue();
        // The same order as the positional arguments of ComandoModello. The flag before
        // ValoreObbligatorio is true here because one value check was passed.
        Assert.Equal((idModello, "C", "A", codiceModello, "Temperatura", "Temperatura?", "A", "SP", true, true, false, true, "M", true, true, true),
            (modello.Id, modello.CodiceTipo, modello.CodiceStato, modello.Codice, modello.Nome, modello.Testo, modello.CodiceCategoria, modello.CodiceCategoriaLavoro,
             modello.MostraSiNo, modello.PossibilitaCommento, modello.PossibilitaFoto, modello.SuddivisioneAnteriorePosteriore, modello.CodiceTipoSceltaMotivazioni,
             modello.MostraNonVerificabile, modello.UsaControlliValori, modello.ValoreObbligatorio));
        Assert.Equal(["Basso", "Rotto"], modello.MotivazioniEsitoNegativo.Select(m => m.Testo));
        var controllo = Assert.Single(modello.ControlliValore);
        Assert.Equal(("SS", "°C", "C"), (controllo.CodiceTipo, controllo.UnitaMisura, controllo.SogliaEsitoNegativo));
        // Values are sorted before the comparison, so their stored order does not matter.
        Assert.Equal([("C", "Caldo"), ("F", "Freddo")], controllo.Valori.Select(v => (v.Valore, v.Descrizione)).OrderBy(v => v.Valore));

        // Code and system type are free for the stored model itself; a second tyre model takes both.
        var (esisteCodice, esisteTipo) = await ambiente.LeggiAsync(async sp =>
        {
            var repository = sp.GetRequiredService<IModelloControlloMasterCheckRepository>();
            var query = sp.GetRequiredService<IModelloControlloQuery>();
            return (await query.EsisteModelloControlloConStessoCodice(await repository.FindByCodice(codiceModello)),
                await query.EsisteModelloControlloStessoTipo(await repository.FindByCodice("PNEUMATICI")));
        });
        Assert.False(esisteCodice || esisteTipo);
        // The factory is expected to throw with exactly these two codes, in this order.
        var errore = await Assert.ThrowsAsync<DomainException>(() => ambiente.LeggiAsync(sp => sp.GetRequiredService<IModelloControlloMasterCheckFactory>().ControlloPneumaticiAsync()));
        Assert.Equal(["MCM-01", "MCM-02"], errore.Messages.Select(m => m.Code));
    }

    [Fact]
    public async Task I_modelli_controllo_di_un_template_danno_le_loro_sezioni()
    {
        await ambiente.CreaCentroAsync();
        var codice = Nuovo("MC").ToUpperInvariant();
        // The suffixes "V" and "S" give both models the same base code, so sorting by code later
        // puts "S" before "V".
        var idConValore = await CreaModelloControlloAsync(codice + "V", "Temperatura", Temperatura);
        var idSiNo = await CreaModelloControlloAsync(codice + "S", "Livello olio");
        var codiceTemplate = Nuovo("T").ToUpperInvariant();
        Assert.Empty(await ambiente.EseguiAsync<ITemplateMasterCheckCommandService>(s => s.CreaTemplateMasterCheckAsync(new CreaTemplateMasterCheckCommand(true, codiceTemplate, "Template"))));
        // The template search needs both the code and the current user's centre.
        var idTemplate = Assert.Single((await ambiente.EseguiAsync<ITemplateMasterCheckQueryService, ListaTemplateMasterCheckQueryModel[]>(async s => (await s.ListaTemplateMasterCheckAsync(
            new ListaTemplateMasterCheckQueryParameters { SearchText = codiceTemplate, CodiceCentro = ambiente.Utente.CodiceCentro })).Items.ToArray())).Risultato).Id;
        // The model with the value check gets position 1 and flag false, and the plain model gets
        // position 2 and flag true.
        Assert.Empty(await ambiente.EseguiAsync<ITemplateMasterCheckCommandService>(s => s.ImpostaModelliControlliUtilizzatiAsync(new ImpostaModelliControlliUtilizzatiTemplateMasterCheckCommand(
            idTemplate, [new ImpostaModelloControlloUtilizzatoTemplateMasterCheckCommand(idConValore, 1, false), new ImpostaModelloControlloUtilizzatoTemplateMasterCheckCommand(idSiNo, 2, true)]))));

        // Sorting by code puts the plain model ("S") at index 0 and the value model ("V") at index
        // 1.
        var modelli = (await Consulta<IModelloControlloTemplateMasterCheckViewQuery, IEnumerable<ModelloControlloTemplateMasterCheckQueryModel>>(q =>
            q.FindByIdTemplateAsync(Identity.From(idTemplate)))).OrderBy(m => m.Codice).ToList();

        Assert.Equal([(idSiNo, codice + "S", "Livello olio", "Livello olio?", "C", true), (idConValore, codice + "V", "Temperatura", "Temperatura?", "C", true)],
            modelli.Select(m => (m.Id, m.Codice, m.Nome, m.Testo, m.Tipo, m.MostraNonVerificabile)));
        // The value model's negative-outcome section. The "M" code given in ComandoModello is read
        // back as Multipla.
        var esito = modelli[1].EsitoNegativo;
        Assert.Equal((TipoSceltaMotivazioni.Multipla, true, true, false), (esito.TipoSceltaMotivazioni, esito.SuddivisioneAnteriorePosteriore, esito.PossibilitaCommento, esito.PossibilitaFoto));
        Assert.Equal(["Basso", "Rotto"], esito.Motivazioni);
        Assert.True(modelli[1].Valore.ValoreRichiesto);
        var controllo = Assert.Single(modelli[1].Valore.Controlli);
        // ValoriScelta is keyed by the value code, so "F" gives "Freddo".
        Assert.Equal((TipoControlloValoreModelloControlloMasterCheckQueryModel.SceltaSingola, "°C", "Freddo"),
            (controllo.Tipo, controllo.UnitaMisura, controllo.ValoriScelta["F"]));
        // An unknown template gives an empty list instead of an error.
        Assert.Empty(await Consulta<IModelloControlloTemplateMasterCheckViewQuery, IEnumerable<ModelloControlloTemplateMasterCheckQueryModel>>(q =>
            q.FindByIdTemplateAsync(Identity.NewIdentity())));
    }
}

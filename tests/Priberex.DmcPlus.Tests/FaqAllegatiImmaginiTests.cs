/*
 * Exercises FAQ categories, FAQs and their read marks, customer attachments, the image storage
 * service and localisation through a shared test environment. Each test gives its rows a name that
 * ends in a GUID fragment, so a text search finds only what that test created. Commands run
 * through ambiente.EseguiAsync and are judged by the messages they return. Each write is then read
 * back through the query services, so the test checks the stored state and not only the command.
 * The image and localisation tests take their services straight from the environment's service
 * provider.
 */
using Microsoft.Extensions.DependencyInjection;
using NodaTime;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.Application.Services.CommandServices;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.Application.Services.ImageService;
using Priberex.DmcPlus.Application.Services.LocalizationServices;
using Priberex.DmcPlus.Application.Services.QueryServices;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using Xunit;

namespace Priberex.DmcPlus.Tests;

/// <summary>Jobs of the FAQ categories, FAQs and their reads, attachments, images and localisation.</summary>
[Collection(CollezioneDatabase.Nome)]
public class FaqAllegatiImmaginiTests
{
    /// <summary>
    /// Shared fixture injected by xUnit for the collection. It holds the current user, the services
    /// and the file folder, and some tests change its current centre code in place.
    /// </summary>
    private readonly AmbienteDiProva ambiente;

    public FaqAllegatiImmaginiTests(AmbienteDiProva ambiente) => this.ambiente = ambiente;

    /// <summary>
    /// Appends the first 8 hex digits of a new GUID, e.g. "Officina 3f2a9c1b", so a search by this
    /// text matches only the row just created.
    /// </summary>
    private static string NomeNuovo(string prefisso) => prefisso + " " + Guid.NewGuid().ToString("N")[..8];

    /// <summary>
    /// Searches categories by name and expects at most one match. SingleOrDefault gives null once
    /// the category is deleted and throws if two rows match, which the unique names rule out.
    /// </summary>
    private async Task<ListaCategorieFaqQueryModel?> CategoriaAsync(string nome) =>
        (await ambiente.EseguiAsync<ICategoriaFaqQueryService, PagedQueryResult<ListaCategorieFaqQueryModel>>(s =>
            s.ListaCategorieFaqAsync(new ListaCategorieFaqQueryParameters { SearchText = nome }))).Risultato.Items.SingleOrDefault();

    /// <summary>
    /// Creates an FAQ in one category with one link and an optional publication start, and asserts
    /// that no messages came back. The create command returns only messages, so the id is found by
    /// searching the unique title.
    /// </summary>
    private async Task<Guid> CreaFaqAsync(string titolo, Guid idCategoria, LocalDateTime? inizio = null)
    {
        Assert.Empty(await ambiente.EseguiAsync<IFaqCommandService>(s => s.CreaFaqAsync(new CreaFaqCommand(titolo, "Testo di " + titolo,
            new LocalDate(2024, 5, 1), inizio, null, new List<Guid> { idCategoria },
            new List<CreaLinkCommand> { new("https://officina.it/guida", "Guida") }, false))));
        var lista = await ambiente.EseguiAsync<IFaqQueryService, PagedQueryResult<ListaFaqQueryModel>>(s =>
            s.ListaFaqAsync(new ListaFaqQueryParameters { SearchText = titolo }));
        return Assert.Single(lista.Risultato.Items).Id;
    }

    /// <summary>
    /// Active FAQs of the current centre, filtered by text. soloNonLette keeps only unread ones and
    /// categorie limits the list to those categories. The whole Esito is returned so callers can
    /// inspect its messages as well as its items.
    /// </summary>
    private Task<Esito<PagedQueryResult<ListaFaqAttiveQueryModel>>> FaqAttiveAsync(string testo, bool soloNonLette = false,
        params ListaCategorieFaqQueryModel[] categorie) =>
        ambiente.EseguiAsync<IFaqQueryService, PagedQueryResult<ListaFaqAttiveQueryModel>>(s => s.ListaFaqAttiveAsync(
            new ListaFaqAttiveQueryParameters { SearchText = testo, SoloNonLette = soloNonLette, Categorie = categorie }));

    /// <summary>
    /// Unread count for the current centre. Tests compare it with a value read earlier, not with a
    /// fixed number, because the count covers every FAQ the centre can see.
    /// </summary>
    private async Task<int> FaqNonLetteAsync() =>
        (await ambiente.EseguiAsync<IFaqQueryService, NumeroFaqNonLetteQueryModel>(s => s.NumeroFaqNonLetteAsync())).Risultato.Numero;

    /// <summary>
    /// Creates a customer and returns its id, failing the test if any message came back.
    /// </summary>
    private async Task<Guid> CreaClienteAsync()
    {
        var cliente = await ambiente.EseguiAsync<IClienteCommandService, Guid>(s => s.CreaClienteB2CAsync(
            new CreaClienteB2CCommand { Nome = "Mario", Cognome = "Rossi", Email = "mario.rossi@posta.it" }));
        Assert.Empty(cliente.Messaggi);
        return cliente.Risultato;
    }

    /// <summary>
    /// Sorted by file name, so in the attachment test index 0 is foto.png and index 1 is
    /// preventivo.pdf.
    /// </summary>
    private async Task<ListaAllegatiPerAggregateQueryModel[]> AllegatiAsync(string tipo, Guid id) =>
        (await ambiente.EseguiAsync<IAllegatoQueryService, PagedQueryResult<ListaAllegatiPerAggregateQueryModel>>(s =>
            s.ListaAllegatiPerAggregateAsync(new ListaAllegatiPerAggregateQueryParameters { AggregateType = tipo, AggregateId = id })))
        .Risultato.Items.OrderBy(x => x.NomeFile).ToArray();

    /// <summary>
    /// Encodes a solid-colour image of the given size as PNG bytes. The bytes are copied out of the
    /// stream before the stream and the image are disposed.
    /// </summary>
    private static byte[] Png(int larghezza, int altezza)
    {
        using var immagine = new Image<Rgba32>(larghezza, altezza, new Rgba32(200, 30, 30));
        using var stream = new MemoryStream();
        immagine.SaveAsPng(stream);
        return stream.ToArray();
    }

    [Fact]
    public async Task Categoria_faq_creata_modificata_ed_eliminata_si_vede_in_lista_e_menu()
    {
        var nome = NomeNuovo("Officina");
        // Colours go in lower case and come back in upper case, so the check covers the stored
        // normalisation as well as creation.
        Assert.Empty(await ambiente.EseguiAsync<ICategoriaFaqCommandService>(s => s.CreaCategoriaFaqAsync(new CreaCategoriaFaqCommand(nome, "#ff0000", "#ffffff"))));
        var categoria = await CategoriaAsync(nome);
        Assert.Equal(("#FF0000", "#FFFFFF"), (categoria!.ColoreSfondo, categoria.ColoreTesto));

        var nuovoNome = NomeNuovo("Carrozzeria");
        Assert.Empty(await ambiente.EseguiAsync<ICategoriaFaqCommandService>(s => s.ModificaCategoriaFaqAsync(
            new ModificaCategoriaFaqCommand(categoria.Id, nuovoNome, "#00ff00", "#000000"))));
        // The drop-down maps category id to name. Indexing by id throws if the category is
        // missing, which fails the test.
        var menu = await ambiente.EseguiAsync<ICategoriaFaqQueryService, Dictionary<Guid, string>>(s => s.DropDownCategorieFaqAsync());
        Assert.Equal(nuovoNome, menu.Risultato[categoria.Id]);
        Assert.Equal("#00FF00", (await CategoriaAsync(nuovoNome))!.ColoreSfondo);

        Assert.Empty(await ambiente.EseguiAsync<ICategoriaFaqCommandService>(s => s.EliminaCategoriaFaqAsync(new EliminaCategoriaFaqCommand(categoria.Id))));
        Assert.Null(await CategoriaAsync(nuovoNome));
        menu = await ambiente.EseguiAsync<ICategoriaFaqQueryService, Dictionary<Guid, string>>(s => s.DropDownCategorieFaqAsync());
        Assert.DoesNotContain(categoria.Id, menu.Risultato.Keys);
    }

    /// <summary>
    /// Each value breaks the colour format one way: no leading '#', four digits instead of six, or
    /// a letter that is not hex. The command throws ArgumentException instead of returning a
    /// message, and no category is stored.
    /// </summary>
    [Theory]
    [InlineData("ff0000")]
    [InlineData("#ff00")]
    [InlineData("#gg0000")]
    public async Task Categoria_faq_con_colore_non_esadecimale_non_si_crea(string colore)
    {
        var nome = NomeNuovo("Colore");
        await Assert.ThrowsAsync<ArgumentException>(() => ambiente.EseguiAsync<ICategoriaFaqCommandService>(s =>
            s.CreaCategoriaFaqAsync(new CreaCategoriaFaqCommand(nome, colore, "#000000"))));
        Assert.Null(await CategoriaAsync(nome));
    }

    [Fact]
    public async Task Faq_creata_letta_modificata_ed_eliminata_nelle_liste_del_centro()
    {
        // A fresh centre becomes the current one, so the FAQ is listed and counted for that
        // centre.
        await ambiente.CreaCentroAsync();
        var nomeCategoria = NomeNuovo("Gomme");
        Assert.Empty(await ambiente.EseguiAsync<ICategoriaFaqCommandService>(s => s.CreaCategoriaFaqAsync(new CreaCategoriaFaqCommand(nomeCategoria, "#123456", "#FFFFFF"))));
        var categoria = (await CategoriaAsync(nomeCategoria))!;
        var titolo = NomeNuovo("Pressione");
        // Baseline taken before creating the FAQ, since the count covers every unread FAQ of the
        // centre.
        var nonLettePrima = await FaqNonLetteAsync();
        var idFaq = await CreaFaqAsync(titolo, categoria.Id);

        var attiva = Assert.Single((await FaqAttiveAsync(titolo)).Risultato.Items);
        Assert.False(attiva.Letta);
        Assert.Equal(nomeCategoria, Assert.Single(attiva.Categorie).Nome);
        Assert.Equal("https://officina.it/guida", Assert.Single(attiva.Links).Url);
        Assert.Equal(nonLettePrima + 1, await FaqNonLetteAsync());
        Assert.Single((await FaqAttiveAsync(titolo, false, categoria)).Risultato.Items);
        // A copy of the category with a random id filters on a category that no FAQ belongs to, so
        // the list comes back empty.
        Assert.Empty((await FaqAttiveAsync(titolo, false, categoria with { Id = Guid.NewGuid() })).Risultato.Items);

        // Marking as read twice gives no messages either time, and the count below falls back only
        // to the baseline.
        Assert.Empty(await ambiente.EseguiAsync<IFaqCommandService>(s => s.CreaLetturaFaqAsync(new CreaLetturaFaqCommand(idFaq))));
        Assert.Empty(await ambiente.EseguiAsync<IFaqCommandService>(s => s.CreaLetturaFaqAsync(new CreaLetturaFaqCommand(idFaq))));
        Assert.True(Assert.Single((await FaqAttiveAsync(titolo)).Risultato.Items).Letta);
        Assert.Empty((await FaqAttiveAsync(titolo, soloNonLette: true)).Risultato.Items);
        Assert.Equal(nonLettePrima, await FaqNonLetteAsync());

        var nuovoTitolo = NomeNuovo("Convergenza");
        // Publication start moved to tomorrow in local time. The FAQ keeps that start in the admin
        // list but drops out of the active list.
        var domani = LocalDateTime.FromDateTime(DateTime.Now.AddDays(1));
        Assert.Empty(await ambiente.EseguiAsync<IFaqCommandService>(s => s.ModificaFaqAsync(new ModificaFaqCommand(idFaq, nuovoTitolo, "Nuovo testo",
            new LocalDate(2024, 6, 1), domani, null, new List<Guid>(), new List<CreaLinkCommand>(), true))));
        var modificata = Assert.Single((await ambiente.EseguiAsync<IFaqQueryService, PagedQueryResult<ListaFaqQueryModel>>(s =>
            s.ListaFaqAsync(new ListaFaqQueryParameters { SearchText = nuovoTitolo }))).Risultato.Items);
        Assert.Equal(domani, modificata.DataInizioPubblicazione);
        Assert.Empty((await FaqAttiveAsync(nuovoTitolo)).Risultato.Items);

        Assert.Empty(await ambiente.EseguiAsync<IFaqCommandService>(s => s.EliminaFaqAsync(new EliminaFaqCommand(idFaq))));
        Assert.Empty((await ambiente.EseguiAsync<IFaqQueryService, PagedQueryResult<ListaFaqQueryModel>>(s =>
            s.ListaFaqAsync(new ListaFaqQueryParameters { SearchText = nuovoTitolo }))).Risultato.Items);
    }

    [Fact]
    public async Task Faq_del_centro_senza_centro_corrente_danno_il_messaggio_del_centro()
    {
        await ambiente.CreaCentroAsync();
        // The category id matches no category, yet creation still returns no messages. Here the
        // FAQ only needs to exist.
        var idFaq = await CreaFaqAsync(NomeNuovo("Freni"), Guid.NewGuid());

        // With no centre code the read command answers DMCAS-23, whose text the localisation test
        // shows. A code that matches no centre makes both queries answer DMCAS-22.
        ambiente.Utente.CodiceCentro = null;
        Assert.Equal("DMCAS-23", Assert.Single(await ambiente.EseguiAsync<IFaqCommandService>(s => s.CreaLetturaFaqAsync(new CreaLetturaFaqCommand(idFaq)))).Code);
        ambiente.Utente.CodiceCentro = "CNONCE";
        Assert.Equal("DMCAS-22", Assert.Single((await FaqAttiveAsync("")).Messaggi).Code);
        Assert.Equal("DMCAS-22", Assert.Single((await ambiente.EseguiAsync<IFaqQueryService, NumeroFaqNonLetteQueryModel>(s => s.NumeroFaqNonLetteAsync())).Messaggi).Code);
    }

    [Fact]
    public async Task Allegati_di_un_cliente_si_salvano_leggono_riepilogano_ed_eliminano()
    {
        await ambiente.CreaCentroAsync();
        var idCliente = await CreaClienteAsync();
        var png = Png(4, 3);
        // Only the leading bytes look like a PDF. The service stores and returns these bytes
        // unchanged and flags only the PNG as an image.
        var pdf = "%PDF-1.4 preventivo"u8.ToArray();
        Assert.Empty(await ambiente.EseguiAsync<IAllegatoCommandService>(s => s.SalvaAllegatoAsync(new SalvaAllegatoCommand("Cliente", idCliente, png, "foto.png"))));
        Assert.Empty(await ambiente.EseguiAsync<IAllegatoCommandService>(s => s.SalvaAllegatoAsync(new SalvaAllegatoCommand("Cliente", idCliente, pdf, "preventivo.pdf"))));

        var allegati = await AllegatiAsync("Cliente", idCliente);
        Assert.Equal(new[] { "foto.png", "preventivo.pdf" }, allegati.Select(x => x.NomeFile));
        // The size is the PNG's byte count, and the list already carries the content as Base64.
        Assert.Equal((png.LongLength, Convert.ToBase64String(png), true), (allegati[0].DimensioneByte, allegati[0].Base64, allegati[0].IsImmagine));
        Assert.Equal((Convert.ToBase64String(pdf), false), (allegati[1].Base64, allegati[1].IsImmagine));

        var dettaglio = await ambiente.EseguiAsync<IAllegatoQueryService, Maybe<DettaglioAllegato>>(s => s.DettaglioAllegatoAsync(allegati[1].Id));
        Assert.Equal(pdf, dettaglio.Risultato.ForceGetValue().Contenuto);
        Assert.Equal("application/pdf", dettaglio.Risultato.ForceGetValue().ContentType);
        var base64 = await ambiente.EseguiAsync<IAllegatoQueryService, Maybe<DettaglioAllegatoBase64>>(s => s.DettaglioAllegatoBase64Async(allegati[0].Id));
        Assert.Equal((Convert.ToBase64String(png), "image/png"), (base64.Risultato.ForceGetValue().Base64, base64.Risultato.ForceGetValue().ContentType));
        var riepilogo = await ambiente.EseguiAsync<IAllegatoQueryService, RiepilogoAllegatiPerAggregate>(s => s.RiepilogoAllegatiPerAggregateAsync("Cliente", idCliente));
        Assert.Equal(2, riepilogo.Risultato.NumeroAllegati);

        Assert.Empty(await ambiente.EseguiAsync<IAllegatoCommandService>(s => s.EliminaAllegatoAsync(new EliminaAllegatoCommand(allegati[0].Id))));
        Assert.Single(await AllegatiAsync("Cliente", idCliente));
        // After deletion the detail is Nothing. No file named after the attachment id, with any
        // extension, is left in the file folder or its subfolders.
        Assert.False((await ambiente.EseguiAsync<IAllegatoQueryService, Maybe<DettaglioAllegato>>(s => s.DettaglioAllegatoAsync(allegati[0].Id))).Risultato.IsJust);
        Assert.Empty(Directory.GetFiles(ambiente.CartellaFile, allegati[0].Id + ".*", SearchOption.AllDirectories));
    }

    [Fact]
    public async Task Allegato_di_un_cliente_sconosciuto_da_il_messaggio_e_non_si_salva()
    {
        await ambiente.CreaCentroAsync();
        var idCliente = Guid.NewGuid();

        // The customer id matches no customer. Saving answers DMCAS-10 and stores nothing under
        // that id.
        var messaggi = await ambiente.EseguiAsync<IAllegatoCommandService>(s => s.SalvaAllegatoAsync(new SalvaAllegatoCommand("Cliente", idCliente, Png(2, 2), "foto.png")));

        Assert.Equal("DMCAS-10", Assert.Single(messaggi).Code);
        Assert.Empty(await AllegatiAsync("Cliente", idCliente));
    }

    [Fact]
    public async Task Configurazione_file_da_i_limiti_di_caricamento_del_sistema()
    {
        var configurazione = await ambiente.EseguiAsync<IAllegatoQueryService, DatiConfigurazioneFile>(s => s.ConfigurazioneFileAsync());

        Assert.Empty(configurazione.Messaggi);
        Assert.Equal(new[] { ".jpg", ".jpeg", ".png", ".pdf" }, configurazione.Risultato.EstensioniConsentite);
        // Each file may be at most 10 * 1024 * 1024 = 10,485,760 bytes, and at most 5 files may be
        // uploaded at once.
        Assert.Equal((10 * 1024 * 1024, 5), (configurazione.Risultato.DimensioneMassimaSingoloFileByte, configurazione.Risultato.NumeroMassimoFileCaricatiContemporanemante));
    }

    [Fact]
    public void Immagine_salvata_ridotta_a_1440_si_rilegge_e_si_rimuove()
    {
        var servizio = ambiente.Servizi.GetRequiredService<IImageService>();
        // A 2000x1000 PNG data URI goes in and an id comes out. Reading that id gives a JPEG data
        // URI sized 1440x720, which keeps the 2:1 ratio.
        var id = servizio.PersistiImmagineSuStorage("data:image/png;base64," + Convert.ToBase64String(Png(2000, 1000)));

        var letta = servizio.LeggiImmagineBase64DaStorage(id);
        Assert.StartsWith("data:image/jpeg;base64,", letta);
        using (var immagine = Image.Load(Convert.FromBase64String(letta["data:image/jpeg;base64,".Length..])))
            Assert.Equal((1440, 720), (immagine.Width, immagine.Height));

        // Removal answers true once. After that, reading gives an empty string and a second
        // removal answers false.
        Assert.True(servizio.RimuoviImmagineBase64DaStorage(Guid.Parse(id)));
        Assert.Equal(string.Empty, servizio.LeggiImmagineBase64DaStorage(id));
        Assert.False(servizio.RimuoviImmagineBase64DaStorage(Guid.Parse(id)));
    }

    [Theory]
    [InlineData("")]
    [InlineData("https://officina.it/foto.jpg")]
    [InlineData("data:image/png;base64,AAAA")]
    public void Immagine_che_non_e_un_id_o_un_data_uri_torna_invariata(string valore)
    {
        var servizio = ambiente.Servizi.GetRequiredService<IImageService>();
        Assert.Equal(valore, servizio.LeggiImmagineBase64DaStorage(valore));
        // Persisting a data URI stores it, as the resizing test shows. So only the other values
        // are also checked to come back unchanged from PersistiImmagineSuStorage.
        if (!valore.StartsWith("data:"))
            Assert.Equal(valore, servizio.PersistiImmagineSuStorage(valore));
    }

    [Fact]
    public void Localizzazione_da_i_testi_delle_risorse_o_la_chiave()
    {
        var servizio = ambiente.Servizi.GetRequiredService<ILocalizationService>();

        Assert.Equal("Abbagliante", servizio.GetString("general.abbagliante"));
        // Message code DMCAS-23 is looked up under the resource key DMCAS_23, with an underscore
        // instead of a hyphen.
        Assert.Equal("Centro dell'utente corrente non specificato.", servizio.GetString("DMCAS_23"));
        // The arguments fill the placeholders in order, A1 first and then C1.
        Assert.Equal("Addetto A1 non trovato nel centro C1.", servizio.GetFormattedString("DMCAS_01", "A1", "C1"));
        // A missing key comes back as the key itself, with or without format arguments.
        Assert.Equal("chiave.assente", servizio.GetString("chiave.assente"));
        Assert.Equal("chiave.assente", servizio.GetFormattedString("chiave.assente", 1));
        // The safe key is the text lower-cased with the space removed: "Data Ordine" gives
        // "dataordine".
        Assert.Equal("dataordine", servizio.GetSafeKey("Data Ordine"));
    }
}

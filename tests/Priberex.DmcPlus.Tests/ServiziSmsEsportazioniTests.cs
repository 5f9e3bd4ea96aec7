/*
 * Integration tests that drive the service-centre application against a database shared by the
 * whole xUnit collection. They cover service models, SMS notifications of a work order, and
 * work-order exports. Each command or query goes through ambiente.EseguiAsync, where an empty
 * message list means success. Repositories, export view queries and the DbContext are reached
 * directly through ambiente.LeggiAsync. Most tests first call CreaCentroAsync and then rely on
 * that centre being the current one; the later calls in the centre-model test show a new centre
 * replaces the earlier one. Codes from NuovoCodice and random data keep each test's rows apart
 * from rows left by other tests.
 */
using System.Text;
using System.Text.Json;
using ClosedXML.Excel;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using NodaTime;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.Application.Services.CommandServices;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.Application.Services.ExportServices;
using Priberex.DmcPlus.Application.Services.QueryServices;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
using Xunit;
using PosizioneLampada = Priberex.DmcPlus.CentroServizi.Contracts.QueryModels.PosizioneLampada;
using PosizionePneumatico = Priberex.DmcPlus.CentroServizi.Contracts.QueryModels.PosizionePneumatico;

namespace Priberex.DmcPlus.Tests;

/// <summary>Jobs of the service models, SMS notifications of a work order, work-order exports.</summary>
[Collection(CollezioneDatabase.Nome)]
public class ServiziSmsEsportazioniTests
{
    /// <summary>
    /// The collection fixture shared by every test in the collection. Tests change its state, such
    /// as Utente.CodiceCentro, so later calls in the same test see those changes.
    /// </summary>
    private readonly AmbienteDiProva ambiente;

    /// <summary>
    /// xUnit supplies the collection fixture through this constructor.
    /// </summary>
    public ServiziSmsEsportazioniTests(AmbienteDiProva ambiente) => this.ambiente = ambiente;

    /// <summary>
    /// Builds "S" plus the first eight hex digits of a new Guid in upper case, nine characters in
    /// all, for example "S3F9A0B1C". Search-text filters then match only the model this test
    /// created.
    /// </summary>
    private static string NuovoCodice() => "S" + Guid.NewGuid().ToString("N")[..8].ToUpperInvariant();

    /// <summary>
    /// Runs the paged global list filtered by search text. It does not assert on the messages, so
    /// callers read Risultato.Items directly.
    /// </summary>
    private Task<Esito<PagedQueryResult<ListaModelliServiziQueryModel>>> ListaModelliAsync(string testo)
        => ambiente.EseguiAsync<IModelloServizioQueryService, PagedQueryResult<ListaModelliServiziQueryModel>>(
            s => s.ListaModelliServiziAsync(new ListaModelliServiziQueryParameters { SearchText = testo }));

    /// <summary>
    /// Lists the models the current centre can still adopt. It asserts there are no messages first,
    /// so a failed query fails here and not at a later lookup.
    /// </summary>
    private async Task<ModelloServizioDisponibilePerCentroQueryModel[]> DisponibiliAsync()
    {
        var esito = await ambiente.EseguiAsync<IModelloServizioQueryService, IEnumerable<ModelloServizioDisponibilePerCentroQueryModel>>(
            s => s.ModelliServizioDisponibiliPerCentroCorrenteAsync());
        Assert.Empty(esito.Messaggi);
        return esito.Risultato.ToArray();
    }

    /// <summary>
    /// Lists the models the current centre uses, with the same assertion on messages as the
    /// available-models helper.
    /// </summary>
    private async Task<ModelloServizioQueryModel[]> UtilizzatiAsync()
    {
        var esito = await ambiente.EseguiAsync<IModelloServizioQueryService, IEnumerable<ModelloServizioQueryModel>>(
            s => s.ModelliServizioPerCentroCorrenteAsync());
        Assert.Empty(esito.Messaggi);
        return esito.Risultato.ToArray();
    }

    [Fact]
    public async Task Modello_servizio_globale_creato_modificato_ed_eliminato()
    {
        await ambiente.CreaCentroAsync();
        var codice = NuovoCodice();

        // The create command returns only messages, so the new row is found again by its unique
        // code.
        Assert.Empty(await ambiente.EseguiAsync<IModelloServizioCommandService>(s => s.CreaModelloServizoAsync(
            new CreaModelloServizioCommand("SP", codice, "Cambio gomme", "Smontaggio e montaggio", 40m, true))));
        var creato = Assert.Single((await ListaModelliAsync(codice)).Risultato.Items);
        // The tuple compares four fields in one assertion. A null IdCentro marks the model as
        // global, not owned by a centre.
        Assert.Equal(("SP", 40m, true, (Guid?)null), (creato.CodiceCategoriaLavoro, creato.PrezzoUnitario, creato.CambioStagionale, creato.IdCentro));

        // Keeps the same code so the search on codice still finds the row after the change. The
        // price and the seasonal flag are cleared here.
        Assert.Empty(await ambiente.EseguiAsync<IModelloServizioCommandService>(s => s.ModificaModelloServizioAsync(
            new ModificaModelloServizioCommand(creato.Id, "A", codice, "Lavaggio", "Lavaggio esterno", null, false))));
        var modificato = Assert.Single((await ListaModelliAsync(codice)).Risultato.Items);
        Assert.Equal(("A", "Lavaggio", (decimal?)null), (modificato.CodiceCategoriaLavoro, modificato.Nome, modificato.PrezzoUnitario));

        Assert.Empty(await ambiente.EseguiAsync<IModelloServizioCommandService>(s => s.EliminaModelloServizioAsync(new EliminaModelloServizioCommand(creato.Id))));
        // After deletion the search by the unique code returns nothing.
        Assert.Empty((await ListaModelliAsync(codice)).Risultato.Items);
    }

    [Fact]
    public async Task Modello_servizio_del_centro_corrente_compare_tra_i_disponibili_solo_del_centro()
    {
        await ambiente.CreaCentroAsync();
        var codice = NuovoCodice();

        Assert.Empty(await ambiente.EseguiAsync<IModelloServizioCommandService>(s => s.CreaModelloServizoCentroCorrenteAsync(
            new CreaModelloServizioCommand("SMR", codice, "Tagliando", "Tagliando completo", 120m, true))));

        var modello = Assert.Single(await DisponibiliAsync(), m => m.Codice == codice);
        // CambioStagionale reads false even though the command passed true. The model counts as
        // defined by the centre but not yet used.
        Assert.Equal(("SMR", false, true, false), (modello.CodiceCategoriaLavoro, modello.CambioStagionale, modello.DefinitoDalCentro, modello.Utilizzato));
        // The centre's own model does not appear in the global search list.
        Assert.Empty((await ListaModelliAsync(codice)).Risultato.Items);

        // Creating a second centre makes it current, so the first centre's model must disappear
        // from the available list.
        await ambiente.CreaCentroAsync();
        Assert.DoesNotContain(await DisponibiliAsync(), m => m.Codice == codice);
    }

    [Fact]
    public async Task Modelli_impostati_per_il_centro_corrente_sono_quelli_che_usa_con_il_suo_prezzo()
    {
        await ambiente.CreaCentroAsync();
        var (codice1, codice2) = (NuovoCodice(), NuovoCodice());
        foreach (var codice in new[] { codice1, codice2 })
            Assert.Empty(await ambiente.EseguiAsync<IModelloServizioCommandService>(s => s.CreaModelloServizoCentroCorrenteAsync(
                new CreaModelloServizioCommand("A", codice, "Servizio " + codice, "", 10m, false))));
        var disponibili = await DisponibiliAsync();
        // Ids are taken from the available list, because creation returns no id.
        var (id1, id2) = (disponibili.Single(m => m.Codice == codice1).Id, disponibili.Single(m => m.Codice == codice2).Id);

        // The commands are given in the order id2, id1, so the query order cannot simply echo the
        // input order.
        Assert.Empty(await ambiente.EseguiAsync<IModelloServizioCommandService>(s => s.ImpostaModelliServizioUtilizzatiPerCentroCorrenteAsync(new[]
        {
            new ImpostaModelloServizioUtilizzatoPerCentroCorrenteCommand(id2, 10m, 12.5m),
            new ImpostaModelloServizioUtilizzatoPerCentroCorrenteCommand(id1, 10m, null)
        })));

        var utilizzati = await UtilizzatiAsync();
        // OrderBy on the bool sorts false before true, so codice1's model comes first whatever
        // order the query returns. A null centre price stays null, and 12.5 stays 12.5.
        Assert.Equal(new[] { (id1, (decimal?)null, true), (id2, 12.5m, true) },
            utilizzati.OrderBy(m => m.Codice == codice2).Select(m => (m.Id, m.PrezzoUnitarioCentro, m.DefinitoDalCentro)));
        // Models in use are no longer offered as available.
        Assert.DoesNotContain(await DisponibiliAsync(), m => m.Id == id1 || m.Id == id2);
    }

    [Fact]
    public async Task Modello_servizio_utilizzato_da_tutti_i_centri()
    {
        await ambiente.CreaCentroAsync();
        var codice = NuovoCodice();
        // A global model with a null price is accepted.
        Assert.Empty(await ambiente.EseguiAsync<IModelloServizioCommandService>(s => s.CreaModelloServizoAsync(
            new CreaModelloServizioCommand("SP", codice, "Equilibratura", "", null, false))));
        var id = Assert.Single((await ListaModelliAsync(codice)).Risultato.Items).Id;
        // Before the command, the global model is available to the new centre.
        Assert.Contains(await DisponibiliAsync(), m => m.Id == id);

        Assert.Empty(await ambiente.EseguiAsync<IModelloServizioCommandService>(s => s.UtilizzaModelloServizioTuttiCentriAsync(new UtilizzaModelloServizioTuttiCentriCommand(id))));

        // The model is used by the centre but not defined by it, so DefinitoDalCentro is false.
        var utilizzato = Assert.Single(await UtilizzatiAsync(), m => m.Id == id);
        Assert.False(utilizzato.DefinitoDalCentro);
        Assert.DoesNotContain(await DisponibiliAsync(), m => m.Id == id);
        // Only a lower bound is checked, because the count covers every centre in the shared
        // database.
        Assert.True(Assert.Single((await ListaModelliAsync(codice)).Risultato.Items).NumeroCentriUtilizzatori >= 1);
    }

    [Fact]
    public async Task Modelli_servizio_in_uso_sconosciuti_o_senza_centro_corrente_danno_il_messaggio_di_errore()
    {
        await ambiente.CreaCentroAsync();
        var codice = NuovoCodice();
        Assert.Empty(await ambiente.EseguiAsync<IModelloServizioCommandService>(s => s.CreaModelloServizoCentroCorrenteAsync(
            new CreaModelloServizioCommand("A", codice, "Lavaggio", "", 15m, false))));
        var id = (await DisponibiliAsync()).Single(m => m.Codice == codice).Id;
        Assert.Empty(await ambiente.EseguiAsync<IModelloServizioCommandService>(s => s.ImpostaModelliServizioUtilizzatiPerCentroCorrenteAsync(
            new[] { new ImpostaModelloServizioUtilizzatoPerCentroCorrenteCommand(id, 15m, 15m) })));
        // Deleting a model the centre uses is refused with MS-01, and the model stays in the used
        // list.
        Assert.Equal("MS-01", Assert.Single(await ambiente.EseguiAsync<IModelloServizioCommandService>(s => s.EliminaModelloServizioAsync(new EliminaModelloServizioCommand(id)))).Code);
        Assert.Contains(await UtilizzatiAsync(), m => m.Id == id);

        // A random Guid names no model, so adopting it gives DMCAS-35.
        Assert.Equal("DMCAS-35", Assert.Single(await ambiente.EseguiAsync<IModelloServizioCommandService>(s =>
            s.ImpostaModelliServizioUtilizzatiPerCentroCorrenteAsync(new[] { new ImpostaModelloServizioUtilizzatoPerCentroCorrenteCommand(Guid.NewGuid(), null, null) }))).Code);

        // Clears the current centre on the shared user. Both the current-centre command and query
        // then answer DMCAS-23.
        ambiente.Utente.CodiceCentro = null;
        Assert.Equal("DMCAS-23", Assert.Single(await ambiente.EseguiAsync<IModelloServizioCommandService>(s => s.CreaModelloServizoCentroCorrenteAsync(
            new CreaModelloServizioCommand("A", NuovoCodice(), "Servizio", "", null, false)))).Code);
        Assert.Equal("DMCAS-23", Assert.Single((await ambiente.EseguiAsync<IModelloServizioQueryService, IEnumerable<ModelloServizioQueryModel>>(
            s => s.ModelliServizioPerCentroCorrenteAsync())).Messaggi).Code);
    }

    /// <summary>A customer and vehicle of the current centre and a work order opened from the vehicle, through their jobs.</summary>
    private async Task<Guid> CreaSchedaAsync()
    {
        // The plate is "AB", three digits from 100 to 998 (the upper bound of Next is exclusive),
        // then "CD", for example "AB472CD". The result is the vehicle id, and the work order is
        // opened from it.
        var veicolo = await ambiente.EseguiAsync<IClienteVeicoloCommandService, Guid>(s => s.CreaClienteVeicoloB2CAsync(new CreaClienteVeicoloB2CCommand(
            "Mario", "Rossi", "3331234567", "mario.rossi@posta.it", "AB" + Random.Shared.Next(100, 999) + "CD", "A", null, "Fiat", "Panda", 50000, 15000, null, false)));
        Assert.Empty(veicolo.Messaggi);
        var scheda = await ambiente.EseguiAsync<ISchedaDiLavoroCommandService, Guid>(s => s.CreaSchedaDiLavoroAsync(new CreaSchedaDiLavoroDaVeicoloCommand { IdVeicolo = veicolo.Risultato }));
        Assert.Empty(scheda.Messaggi);
        return scheda.Risultato;
    }

    /// <summary>A work order of a light centre, opened and finished (state Terminata) through their jobs.</summary>
    private async Task<Guid> CreaSchedaTerminataLightAsync()
    {
        // Uses a light-version centre, which the Light move to finished vehicles below needs.
        await ambiente.CreaCentroAsync(usaVersioneLight: true);
        var id = await CreaSchedaAsync();
        // Moves the order to the finished state, where the notification types below apply.
        Assert.Empty(await ambiente.EseguiAsync<ISchedaDiLavoroCommandService>(s => s.SpostaSchedDiLavoroInVeicoliTerminatiLightAsync(new SpostaSchedaDiLavoroInVeicoliTerminatiCommand { Id = id })));
        return id;
    }

    /// <summary>
    /// Sends one SMS of the given type with fixed text. It returns the messages, so callers can
    /// assert on success or on the error code.
    /// </summary>
    private Task<IReadOnlyList<Message>> InviaSmsAsync(Guid idScheda, string tipo)
        => ambiente.EseguiAsync<INotificaSmsCommandService>(s => s.InviaNotificaSms(new InviaNotificaSmsCommand(idScheda, tipo, "Grazie della visita")));

    /// <summary>
    /// Lists the sends recorded for one order, asserting the query itself succeeded.
    /// </summary>
    private async Task<DettaglioNotificaSmsInviata[]> InviateAsync(Guid idScheda)
    {
        var esito = await ambiente.EseguiAsync<INotificaSmsQueryService, IEnumerable<DettaglioNotificaSmsInviata>>(s => s.ListaNotificheSmsInviatePerSchedaDiLavoroAsync(idScheda));
        Assert.Empty(esito.Messaggi);
        return esito.Risultato.ToArray();
    }

    /// <summary>
    /// Lists the notification types of one order, each with its Inviata, Inviabile and NumeroInvii
    /// state.
    /// </summary>
    private async Task<DatiNotificaSms[]> NotificheAsync(Guid idScheda)
    {
        var esito = await ambiente.EseguiAsync<INotificaSmsQueryService, IEnumerable<DatiNotificaSms>>(s => s.ListaNotificheSmsPerSchedaDiLavoroAsync(idScheda));
        Assert.Empty(esito.Messaggi);
        return esito.Risultato.ToArray();
    }

    [Fact]
    public async Task Notifica_sms_inviata_per_una_scheda_terminata_compare_nelle_due_liste()
    {
        var id = await CreaSchedaTerminataLightAsync();
        // Before any send, the finished order offers exactly one type, RVI, which can be sent and
        // has zero sends.
        var prima = Assert.Single(await NotificheAsync(id));
        Assert.Equal(("RVI", false, true, 0), (prima.CodiceTipoNotifica, prima.Inviata, prima.Inviabile, prima.NumeroInvii));

        Assert.Empty(await InviaSmsAsync(id, "RVI"));

        var inviata = Assert.Single(await InviateAsync(id));
        Assert.Equal((id, "RVI"), (inviata.IdSchedaDiLavoro, inviata.CodiceTipoNotifica));
        var dopo = Assert.Single(await NotificheAsync(id));
        // After one send, RVI reads as sent and no longer sendable, with a count of 1.
        Assert.Equal(("RVI", true, false, 1), (dopo.CodiceTipoNotifica, dopo.Inviata, dopo.Inviabile, dopo.NumeroInvii));

        // A send of an earlier day still counts, but the type no longer reads as sent today.
        await ambiente.LeggiAsync(sp => sp.GetRequiredService<CentroServiziDbContext>().Database.ExecuteSqlAsync(
            $"""UPDATE "InviiNotificheSms" SET "DataInvioRichiesta" = "DataInvioRichiesta" - interval '1 day' WHERE "AggregateId" = {id}"""));
        // Once the send is dated yesterday, Inviata turns false while Inviabile stays false and
        // the count stays 1. The refusal of a second RVI in the next test agrees with this.
        var ieri = Assert.Single(await NotificheAsync(id));
        Assert.Equal(("RVI", false, false, 1), (ieri.CodiceTipoNotifica, ieri.Inviata, ieri.Inviabile, ieri.NumeroInvii));
    }

    [Fact]
    public async Task Notifica_sms_non_consentita_da_configurazione_stato_o_numero_massimo_non_viene_registrata()
    {
        var terminata = await CreaSchedaTerminataLightAsync();
        // ATL is refused with NS-01 on the finished light order, while RVI is accepted once. A
        // second RVI then gets NS-01, so only one send is recorded.
        Assert.Equal("NS-01", Assert.Single(await InviaSmsAsync(terminata, "ATL")).Code);
        Assert.Empty(await InviaSmsAsync(terminata, "RVI"));
        Assert.Equal("NS-01", Assert.Single(await InviaSmsAsync(terminata, "RVI")).Code);
        Assert.Single(await InviateAsync(terminata));

        // A new standard centre becomes current. Its freshly inserted order offers no notification
        // types, and AAN is refused with NS-01.
        await ambiente.CreaCentroAsync();
        var inserita = await CreaSchedaAsync();
        Assert.Empty(await NotificheAsync(inserita));
        Assert.Equal("NS-01", Assert.Single(await InviaSmsAsync(inserita, "AAN")).Code);
        Assert.Empty(await InviateAsync(inserita));

        // The first order now belongs to a centre that is no longer current, which gives DMCAS-15.
        // Clearing the centre afterwards gives DMCAS-23.
        Assert.Equal("DMCAS-15", Assert.Single(await InviaSmsAsync(terminata, "RVI")).Code);
        ambiente.Utente.CodiceCentro = null;
        Assert.Equal("DMCAS-23", Assert.Single(await InviaSmsAsync(inserita, "AAN")).Code);
    }

    /// <summary>The rows the exports take, read for one centre through the export queries.</summary>
    private Task<(ExportSchedaDiLavoroQueryModel[] Schede, ExportAddettiCentroQueryModel[] Tecnici, ExportAddettiCentroQueryModel[] Accettatori)> RigheEsportazioneAsync(Guid idCentro)
        => ambiente.LeggiAsync(async sp => (
            (await sp.GetRequiredService<IExportSchedaDiLavoroMasterCheckViewQuery>().ListaSchedeDiLavoroAsync(
                new ExportSchedaDiLavoroQueryParameters { IdsCentriSelezionati = new[] { idCentro } })).Items.ToArray(),
            (await sp.GetRequiredService<IExportAddettiCentroViewQuery>().TecniciCentriAsync()).ToArray(),
            (await sp.GetRequiredService<IExportAddettiCentroViewQuery>().AccettatoriCentriAsync()).ToArray()));

    [Fact]
    public async Task Esportazione_schede_di_lavoro_in_excel_in_quattro_fogli()
    {
        var centro = await ambiente.CreaCentroAsync();
        var id = await CreaSchedaAsync();
        var (schede, tecnici, accettatori) = await RigheEsportazioneAsync(centro.IdCentro);

        // EseguiAsync expects a Task, so the synchronous export call is wrapped in
        // Task.FromResult.
        var (riuscita, documento, nomeFile) = (await ambiente.EseguiAsync<ISchedaDiLavoroExportService, (bool, byte[], string)>(
            s => Task.FromResult(s.ExportSchedeDiLavoroToExcel(schede, tecnici, accettatori)))).Risultato;

        Assert.True(riuscita);
        Assert.EndsWith(".xlsx", nomeFile);
        // The workbook is opened from the returned bytes and disposed at the end of the test.
        using var cartella = new XLWorkbook(new MemoryStream(documento));
        // The sheet names must match in this order.
        Assert.Equal(new[] { "Schede di lavoro", "Controlli", "Tecnici", "Accettatori" }, cartella.Worksheets.Select(f => f.Name));
        var foglioSchede = cartella.Worksheet("Schede di lavoro");
        // Row 1 holds the headers and row 2 the only order's data, so A1 is the id header and A2
        // the order id.
        Assert.Equal(("IdSchedaDiLavoro", id.ToString()), (foglioSchede.Cell(1, 1).GetString(), foglioSchede.Cell(2, 1).GetString()));
        // The technicians sheet carries the centre code in its first column.
        Assert.Contains(cartella.Worksheet("Tecnici").Column(1).CellsUsed(), c => c.GetString() == centro.CodiceCentro);
    }

    [Fact]
    public async Task Esportazione_schede_di_lavoro_in_csv_dei_quattro_elenchi()
    {
        var centro = await ambiente.CreaCentroAsync();
        var id = await CreaSchedaAsync();
        var (schede, tecnici, accettatori) = await RigheEsportazioneAsync(centro.IdCentro);

        var file = (await ambiente.EseguiAsync<ISchedaDiLavoroExportService, (bool, byte[])[]>(s => Task.FromResult(new[]
        {
            s.ExportSchedeDiLavoroToCsv(schede), s.ExportControlliSchedeDiLavoroToCsv(schede),
            s.ExportTecniciToCsv(tecnici), s.ExportAccettatoriToCsv(accettatori)
        }))).Risultato;

        Assert.All(file, f => Assert.True(f.Item1));
        // Splitting on '\n' with RemoveEmptyEntries drops the trailing empty entry. Each array is
        // then the header line followed by the data lines.
        var righe = file.Select(f => Encoding.UTF8.GetString(f.Item2).Split('\n', StringSplitOptions.RemoveEmptyEntries)).ToArray();
        // Fields are separated by semicolons, and the header starts with the id and configuration
        // columns.
        Assert.StartsWith("IdSchedaDiLavoro;Configurazione;", righe[0][0]);
        // The [1..] slice skips the header. It must leave exactly one row, for the new order with
        // the Standard configuration.
        Assert.StartsWith(id + ";Standard;", Assert.Single(righe[0][1..]));
        // The controls file has a single line, since this order has no master check.
        Assert.Single(righe[1]);
        Assert.Contains(righe[2], r => r.StartsWith(centro.CodiceCentro + ";"));
        // Technicians and acceptors both give one row per centre, as the staff test shows, so the
        // two files have the same number of lines.
        Assert.Equal(righe[2].Length, righe[3].Length);
    }

    [Fact]
    public async Task Esportazione_ordini_di_lavoro_in_excel()
    {
        var centro = await ambiente.CreaCentroAsync();
        var id = await CreaSchedaAsync();
        Assert.Empty(await ambiente.EseguiAsync<ISchedaDiLavoroCommandService>(s => s.AggiungiLavori(new AggiungiLavoriSchedaDiLavoroCommand(id,
            new[] { new CreaLavoroCommand { Categoria = "A", Descrizione = "Cambio olio", PrezzoUnitario = 50, Quantita = 1 } }))));
        // The rows come from the export view query for this centre only.
        var ordini = await ambiente.LeggiAsync(async sp => (await sp.GetRequiredService<IExportSchedaDiLavoroOrdineDiLavoroViewQuery>()
            .ListaOrdiniDiLavoroAsync(new ExportOrdineDiLavoroQueryParameters { IdsCentriSelezionati = new[] { centro.IdCentro } })).Items.ToArray());

        var (riuscita, documento, _) = (await ambiente.EseguiAsync<IOrdineDiLavoroExportService, (bool, byte[], string)>(
            s => Task.FromResult(s.ExportOrdiniDiLavoroToExcel(ordini)))).Risultato;

        Assert.True(riuscita);
        using var cartella = new XLWorkbook(new MemoryStream(documento));
        var foglio = Assert.Single(cartella.Worksheets);
        // Row 2 is the first data row, and it begins with the order id.
        Assert.Equal(("Ordini di lavoro", id.ToString()), (foglio.Name, foglio.Cell(2, 1).GetString()));
        // Some cell of that row holds the job description.
        Assert.Contains(foglio.Row(2).CellsUsed(), c => c.GetString() == "Cambio olio");
    }

    // ---- Export rows the host reads itself and hands to the export services ----

    [Fact]
    public async Task Righe_addetti_per_centro_danno_tecnici_e_accettatori_in_ordine_di_nominativo()
    {
        var centro = await ambiente.CreaCentroAsync();
        // Creates two technicians (T) and one acceptor (A) in the current centre.
        foreach (var (nome, cognome, ruolo) in new[] { ("Luca", "Verdi", "T"), ("Anna", "Bianchi", "A"), ("Carlo", "Neri", "T") })
            Assert.Empty(await ambiente.EseguiAsync<IAddettoCommandService>(s => s.CreaAddettoAsync(new CreaAddettoCommand { Nome = nome, Cognome = cognome, Ruolo = ruolo })));

        var (_, tecnici, accettatori) = await RigheEsportazioneAsync(centro.IdCentro);

        // Names read "Cognome Nome" and are sorted, so Neri Carlo comes before Verdi Luca, and the
        // third slot is null. NomeCentro is "Centro " plus the code without its first character,
        // for example "X42" gives "Centro 42".
        var riga = Assert.Single(tecnici, r => r.CodiceCentro == centro.CodiceCentro);
        Assert.Equal(("Centro " + centro.CodiceCentro[1..], "Neri Carlo", "Verdi Luca", (string?)null), (riga.NomeCentro, riga.Addetto1, riga.Addetto2, riga.Addetto3));
        riga = Assert.Single(accettatori, r => r.CodiceCentro == centro.CodiceCentro);
        // "Accettatore Addetto" was not created here, so it comes with the centre. It sorts before
        // "Bianchi Anna", and the third slot is null.
        Assert.Equal(("Accettatore Addetto", "Bianchi Anna", (string?)null), (riga.Addetto1, riga.Addetto2, riga.Addetto3));
    }

    /// <summary>
    /// A work order of a new centre whose default template holds one check model, its master check validated
    /// with the check, a tyre, a lamp and the front disc brake negative, then the problems answered: the check
    /// accepted, the tyre postponed, the brake refused, the lamp left unanswered.
    /// </summary>
    private async Task<(CentroDiProva Centro, Guid IdScheda, string CodiceControllo)> MasterCheckValidatoAsync()
    {
        var centro = await ambiente.CreaCentroAsync();
        // Prefixing "MC" gives a code such as "MCS3F9A0B1C". It sorts between "LA" and "PN" in the
        // ordinal comparisons below.
        var codice = "MC" + NuovoCodice();
        Assert.Empty(await ambiente.EseguiAsync<IModelloControlloCommandService>(s => s.CreaModelloControlloAsync(new ModelloControlloCommand(false, default, "C", "A", codice,
            "Livello olio", "Livello olio?", "A", "A", true, true, false, false, "S", [new MotivazioneEsitoNegativoCommand("Basso")], true, false, false, []))));
        // The create command returns only messages, so the model id is read back through the
        // repository by code.
        var idModello = await ambiente.LeggiAsync(async sp => (await sp.GetRequiredService<IModelloControlloMasterCheckRepository>().FindByCodice(codice)).Id.Value);
        Assert.Empty(await ambiente.EseguiAsync<ITemplateMasterCheckCommandService>(s => s.CreaTemplateMasterCheckAsync(new CreaTemplateMasterCheckCommand(true, codice, "Template " + codice))));
        // The new template is found by its unique code within this centre's list.
        var idTemplate = (await ambiente.EseguiAsync<ITemplateMasterCheckQueryService, PagedQueryResult<ListaTemplateMasterCheckQueryModel>>(s => s.ListaTemplateMasterCheckAsync(
            new ListaTemplateMasterCheckQueryParameters { SearchText = codice, CodiceCentro = centro.CodiceCentro }))).Risultato.Items.Single().Id;
        Assert.Empty(await ambiente.EseguiAsync<ITemplateMasterCheckCommandService>(s => s.ImpostaModelliControlliUtilizzatiAsync(
            new ImpostaModelliControlliUtilizzatiTemplateMasterCheckCommand(idTemplate, [new(idModello, 1, false)]))));
        // Finds the centre by its parsed code, then its configuration, unwrapping each optional
        // result with ForceGetValue.
        var idConfigurazione = await ambiente.LeggiAsync(async sp => (await sp.GetRequiredService<IConfigurazioneCentroRepository>().ConfigurazioneCentroAsync(
            (await sp.GetRequiredService<ICentroRepository>().FindByCodiceCentroAsync(CodiceCentro.Parse(centro.CodiceCentro))).ForceGetValue())).ForceGetValue().Id.Value);
        // Puts the new template into the centre configuration, so orders opened afterwards use it.
        Assert.Empty(await ambiente.EseguiAsync<IConfigurazioneCentroCommandService>(s => s.ModificaConfigurazioneAsync(new ModificaConfigurazioneCentroCommand(
            idConfigurazione, idTemplate, 14, 14, false, false, false, false, false, false, false, false, false, false, false, false, []))));

        var id = await CreaSchedaAsync();
        // A job is added before the order is moved to Da fare. After the move the order's master
        // check can be read by order id.
        Assert.Empty(await ambiente.EseguiAsync<ISchedaDiLavoroCommandService>(s => s.AggiungiLavori(new AggiungiLavoriSchedaDiLavoroCommand(id,
            [new CreaLavoroCommand { Categoria = "A", Descrizione = "Tagliando", Quantita = 1 }]))));
        Assert.Empty(await ambiente.EseguiAsync<ISchedaDiLavoroCommandService>(s => s.SpostaSchedDiLavoroInVeicoliDaFareAsync(new SpostaSchedaDiLavoroInVeicoliDaFareCommand { Id = id })));
        var mc = await ambiente.LeggiAsync(async sp => (await sp.GetRequiredService<IMasterCheckRepository>().FindByIdSchedaDiLavoroAsync(Identity.From(id))).ForceGetValue());
        // A local helper builds a negative result with the reason "Basso" and a comment. It is
        // reused for the check, the tyre and the brake disc.
        ModificaControlloMasterCheckCommand Negativo(Guid idControllo) => new() { Id = idControllo, TipoEsito = "N", MotivazioniAnteriori = ["Basso"], Commento = "da rivedere" };
        // Validates with errors. Four negatives are recorded: the template's check, the front-left
        // tyre, the front-left lamp and the disc. The pad result is positive with value 6.
        Assert.Empty(await ambiente.EseguiAsync<IMasterCheckCommandService>(s => s.ValidaMasterCheckAsync(new ModificaMasterCheckCommand
        {
            Id = mc.Id.Value, Validato = true, HaErrori = true,
            Controlli = [Negativo(mc.Controlli.Single().Id.Value)],
            PneumaticiInUso = [new ModificaControlloPneumaticoCommand { Posizione = PosizionePneumatico.AnterioreSinistro, Categoria = "E", Destinazione = "-", CondizionePneumatico = Negativo(Guid.Empty) }],
            Lampade = [new ModificaControlloLampadaCommand { Posizione = PosizioneLampada.AnterioreSinistro,
                Controlli = [new ModificaEsitoControlloLampadaCommand { Codice = ControlloLampada.CodiceAltro, TipoEsito = "N", Motivazioni = ["Spenta"] }] }],
            Freni = [new ModificaControlloFrenoCommand { Posizione = PosizionePneumatico.AnterioreSinistro, Tipo = TipologiaFreno.Disco,
                EsitoControlloDiscoFreno = Negativo(Guid.Empty), EsitoControlloPastigliaFreno = new ModificaControlloPastigliaFrenoCommand { TipoEsito = "P", Valore = 6 } }]
        })));

        // Reads the problems the validation raised, so each one can be answered by its id.
        var problemi = (await ambiente.LeggiAsync(async sp => (await sp.GetRequiredService<ISchedaDiLavoroRepository>().FindAsync(Identity.From(id))).ForceGetValue())).ProblemiRilevati.ToArray();
        // The problem tied to the template check, the only one with IdControlloMasterCheck set, is
        // accepted with a job attached.
        Assert.Empty(await ambiente.EseguiAsync<ISchedaDiLavoroCommandService>(s => s.ImpostaProblemaRilevatoAccettatoAsync(new ModificaProblemiRilevatiCommand
        {
            IdSchedaLavoro = id, IdProblemaRilevato = problemi.Single(p => p.IdControlloMasterCheck.IsJust).Id.Value,
            DettaglioLavoro = new ModificaLavoroCommand(id, Guid.Empty, "Rabbocco olio", null!, 10, 1, null, null, null, null!)
        })));
        // The tyre problem gets LP and the disc problem gets LR. The lamp problem is left
        // unanswered.
        foreach (var (codiceProblema, risposta) in new[] { ("CondizionePneumatico", "LP"), ("ControlloDiscoFreno", "LR") })
            Assert.Empty(await ambiente.EseguiAsync<ISchedaDiLavoroCommandService>(s => s.ImpostaProblemaRilevatoRifutatoOPosticipatoAsync(new ModificaProblemiRilevatiCommand
            {
                IdSchedaLavoro = id, IdProblemaRilevato = problemi.Single(p => p.CodiceControllo == codiceProblema).Id.Value, Risposta = risposta
            })));
        return (centro, id, codice);
    }

    [Fact]
    public async Task Righe_master_check_danno_una_riga_per_controllo_pneumatici_lampade_e_freni_con_la_risposta_del_cliente()
    {
        var (centro, id, codice) = await MasterCheckValidatoAsync();
        var parametri = new ExportSchedaDiLavoroQueryParameters { IdsCentriSelezionati = [centro.IdCentro] };

        // Sorting with StringComparer.Ordinal gives FR, LA, the MC code, then PN. Each row pairs
        // with its answer: LR, NC for the unanswered lamp, LA, and LP.
        var controlli = await ambiente.LeggiAsync(async sp => (await sp.GetRequiredService<IExportControlloMasterCheckViewQuery>().ListaControlliAsync(parametri, [Identity.From(id)])).ToArray());
        Assert.Equal([("FR", "LR"), ("LA", "NC"), (codice, "LA"), ("PN", "LP")],
            controlli.Select(c => (c.CodiceControllo, c.RispostaProblemaRilevato.Codice)).OrderBy(c => c.CodiceControllo, StringComparer.Ordinal));
        // An empty list of order ids gives no rows.
        Assert.Empty(await ambiente.LeggiAsync(sp => sp.GetRequiredService<IExportControlloMasterCheckViewQuery>().ListaControlliAsync(parametri, [])));

        // The order row counts 4 anomalies, one per negative result. It names the first validator
        // and the template.
        var (schede, _, _) = await RigheEsportazioneAsync(centro.IdCentro);
        var scheda = Assert.Single(schede);
        Assert.Equal((id, "Standard", "Template " + codice, "A", "Rossi", "Fiat", 50000, "Accettatore Addetto", 4),
            (scheda.IdSchedaDiLavoro, scheda.Configurazione, scheda.TipoMasterCheck, scheda.Stato, scheda.Cognome, scheda.Marca, scheda.ChilometriAttuali, scheda.PrimaValidazioneDa, scheda.Anomalie));
        // The brake splits into a disc row (FRDA) and a pad row (FRPA). Only rows with an answered
        // problem carry a validator. The positive pad has an empty ExtraWorks value.
        Assert.Equal([("FRDA", "N", "LR", "Accettatore Addetto"), ("FRPA", "P", "", null), ("LA", "N", "NC", null),
                (codice, "N", "LA", "Accettatore Addetto"), ("PN", "N", "LP", "Accettatore Addetto")],
            scheda.Controlli.Select(c => (c.CodiceControllo, c.Esito, c.ExtraWorks, c.ValidatoDa)).OrderBy(c => c.CodiceControllo, StringComparer.Ordinal));
        // A start date two days after today leaves out the order created today.
        Assert.Empty((await ambiente.LeggiAsync(sp => sp.GetRequiredService<IExportSchedaDiLavoroMasterCheckViewQuery>().ListaSchedeDiLavoroAsync(
            new ExportSchedaDiLavoroQueryParameters { IdsCentriSelezionati = [centro.IdCentro], DataCreazioneDal = LocalDate.FromDateTime(DateTime.Today).PlusDays(2) }))).Items);
    }

    [Fact]
    public async Task Righe_ordini_di_lavoro_danno_una_riga_per_lavoro_e_per_pneumatico_venduto()
    {
        var centro = await ambiente.CreaCentroAsync();
        var id = await CreaSchedaAsync();
        // The Pirelli brand is looked up in the brands already in the database, not created here.
        var idMarca = await ambiente.LeggiAsync(async sp => (await sp.GetRequiredService<IMarcaPneumaticoRepository>().FindAll()).First(m => m.Nome == "Pirelli").Id.Value);
        Assert.Empty(await ambiente.EseguiAsync<ISchedaDiLavoroCommandService>(s => s.AggiungiLavori(new AggiungiLavoriSchedaDiLavoroCommand(id,
            [new CreaLavoroCommand { Categoria = "A", Descrizione = "Cambio olio", PrezzoUnitario = 50, Quantita = 1 }]))));
        // Adds two tyres at 80 each. Width 205, ratio 55, rim 16, load 91 and speed H make up the
        // description "Pirelli Winter 205/55 R16 91H".
        Assert.Empty(await ambiente.EseguiAsync<ISchedaDiLavoroCommandService>(s => s.AggiungiLavoroPneumatici(new CreaLavoroPneumaticiCommand(id, idMarca, "Winter", "CAI1", "I",
            205, 55, 16, 91, "H", "Treno anteriore", 80, 2, null, null))));

        var lavori = await ambiente.LeggiAsync(async sp => (await sp.GetRequiredService<IExportLavoroSchedaDiLavoroConDatiPneumaticiVendutiViewQuery>().ListaLavoriAsync([Identity.From(id)])).ToArray());
        // The tyre job expands into two rows, each with total price 160 (80 × 2). The oil change
        // has "-" as tyre category, an empty brand and no width.
        Assert.Equal([("A", "Cambio olio", "-", "", null, 50m), ("P", "Pirelli Winter 205/55 R16 91H", "I", "Pirelli", 205, 160m), ("P", "Pirelli Winter 205/55 R16 91H", "I", "Pirelli", 205, 160m)],
            lavori.Select(l => (l.Categoria, l.Descrizione, l.CategoriaPneumatico.Codice, l.Marca, l.Larghezza, l.PrezzoComplessivo)));
        // The two tyre rows have different ids, so they are separate rows and not one row
        // repeated.
        Assert.Equal(2, lavori.Where(l => l.Categoria == "P").Select(l => l.Id).Distinct().Count());

        // Filters by property with a centre id that matches no centre, yet the order is still
        // found.
        var ordini = await ambiente.LeggiAsync(sp => sp.GetRequiredService<IExportSchedaDiLavoroOrdineDiLavoroViewQuery>()
            .ListaOrdiniDiLavoroAsync(new ExportOrdineDiLavoroQueryParameters { IdsProprietaSelezionate = [centro.IdProprieta], IdsCentriSelezionati = [Guid.NewGuid()] }));
        // TotalItemsCount counts one order, while Items holds three rows: one job and two tyre
        // rows.
        Assert.Equal(1, ordini.TotalItemsCount);
        Assert.All(ordini.Items, o => Assert.Equal((id, centro.CodiceCentro, "Rossi", "Panda", 15000), (o.IdSchedaDiLavoro, o.CodiceCentro, o.Cognome, o.Modello, o.ChilometriPercorrenzaAnnui)));
        // Tyre rows carry the model, the comment and a quantity of 2. The oil change has quantity
        // 1.
        Assert.Equal([("Cambio olio", "-", "", null, (decimal?)1), ("Pirelli Winter 205/55 R16 91H", "I", "Winter", "Treno anteriore", 2), ("Pirelli Winter 205/55 R16 91H", "I", "Winter", "Treno anteriore", 2)],
            ordini.Items.Select(o => (o.Descrizione, o.CategoriaPneumatico, o.ModelloPneumatico, o.Commento, o.Quantita)));
    }

    [Theory]
    [InlineData("EsportazioneSchedeExcel")]
    [InlineData("EsportazioneSchedeCsv")]
    [InlineData("EsportazioneOrdiniDiLavoroExcel")]
    public async Task Esportazione_accodata_salva_l_operazione_con_i_suoi_parametri(string nome)
    {
        // A unique email makes the saved operation easy to find in the shared table.
        var email = Guid.NewGuid().ToString("N") + "@officina.it";
        var dal = new LocalDate(2026, 1, 1);
        // Picks the work-order service for its case and the work-order-sheet service for the two
        // others.
        Assert.Empty(nome == "EsportazioneOrdiniDiLavoroExcel"
            ? await ambiente.EseguiAsync<IOrdineDiLavoroExportService>(s => s.AccodaEsportazioneExcel(new ExportOrdineDiLavoroQueryParameters { Email = email, DataCreazioneDal = dal }))
            : await ambiente.EseguiAsync<ISchedaDiLavoroExportService>(s => nome == "EsportazioneSchedeExcel"
                ? s.AccodaEsportazioneExcel(new ExportSchedaDiLavoroQueryParameters { Email = email, DataCreazioneDal = dal })
                : s.AccodaEsportazioneCsv(new ExportSchedaDiLavoroQueryParameters { Email = email, DataCreazioneDal = dal })));

        // Loads every operation and filters in memory by the email inside ParametersJson.
        var operazione = await ambiente.LeggiAsync(async sp => (await sp.GetRequiredService<CentroServiziDbContext>().Set<LongRunningOperation>().ToListAsync())
            .Single(o => o.ParametersJson.Contains(email)));
        // Status New shows the export was stored for later, not run during the call.
        Assert.Equal((nome, LongRunningOperationStatus.New), (operazione.Name, operazione.Status));
        // Deserializes with the stored type and JsonbSerialization.Options, since the type is only
        // known at run time.
        var parametri = JsonSerializer.Deserialize(operazione.ParametersJson, operazione.ParametersType, JsonbSerialization.Options)!;
        // Reflection reads DataCreazioneDal to show the date survives the JSON round trip.
        Assert.Equal(dal, operazione.ParametersType.GetProperty("DataCreazioneDal")!.GetValue(parametri));
    }
}

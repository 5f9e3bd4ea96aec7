/*
 * Drives work orders through the command service and checks the results through the query service
 * or by loading the aggregate from ISchedaDiLavoroRepository. Each test builds its own centre,
 * customer, vehicle and order with CreaSchedaAsync. Planned jobs and technician-added jobs share
 * the same theory bodies, and a bool picks the matching pair of service methods. Detected problems
 * come from validating the order's master check with a negative lamp result. Accepting a problem
 * turns it into an additional job and changes the order's state. Error tests assert the single
 * message code and that the order is left unchanged.
 */
using Microsoft.Extensions.DependencyInjection;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.Application.Services.CommandServices;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.Application.Services.QueryServices;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Xunit;

namespace Priberex.DmcPlus.Tests;

/// <summary>Jobs of the work-order lines, tyres, notes, detected problems and signatures.</summary>
[Collection(CollezioneDatabase.Nome)]
public class RigheSchedaDiLavoroTests
{
    /// <summary>
    /// Shared fixture from the collection, which also provides the current user (its centre code
    /// and IdAddetto).
    /// </summary>
    private readonly AmbienteDiProva ambiente;

    public RigheSchedaDiLavoroTests(AmbienteDiProva ambiente) => this.ambiente = ambiente;

    /// <summary>A centre, a private customer with a vehicle and an open work order on it, all through their jobs.</summary>
    private async Task<Guid> CreaSchedaAsync(bool aziendale = false)
    {
        await ambiente.CreaCentroAsync();
        // Next(100, 999) excludes 999, so plates run from "AB100CD" to "AB998CD". The summary test
        // relies on the "AB" prefix.
        var targa = "AB" + Random.Shared.Next(100, 999) + "CD";
        // With aziendale a business customer is created along with driver contacts, which the
        // job-acceptance test reads back; otherwise a private customer is created.
        var veicolo = await ambiente.EseguiAsync<IClienteVeicoloCommandService, Guid>(s => aziendale
            ? s.CreaClienteVeicoloB2BAsync(new CreaClienteVeicoloB2BCommand("Trasporti Srl", "01234567890", "3331234567", "info@trasporti.it",
                targa, "A", null, "Fiat", "Doblo", 10000, null, null, null, "Luca", "Bianchi", "luca@trasporti.it", "3330001111"))
            : s.CreaClienteVeicoloB2CAsync(new CreaClienteVeicoloB2CCommand("Mario", "Rossi", "3331234567", "mario.rossi@posta.it",
                targa, "A", null, "Fiat", "Panda", 10000, null, null, null)));
        Assert.Empty(veicolo.Messaggi);
        // The order is created from the new vehicle's id, so each test gets its own open order.
        var scheda = await ambiente.EseguiAsync<ISchedaDiLavoroCommandService, Guid>(s =>
            s.CreaSchedaDiLavoroAsync(new CreaSchedaDiLavoroDaVeicoloCommand { IdVeicolo = veicolo.Risultato }));
        Assert.Empty(scheda.Messaggi);
        return scheda.Risultato;
    }

    /// <summary>
    /// Unlike ambiente.LeggiAsync, which hands over a service provider, this calls the work-order
    /// query service and fails the test on any message before unwrapping Risultato.
    /// </summary>
    private async Task<T> LeggiAsync<T>(Func<ISchedaDiLavoroQueryService, Task<T>> lettura)
    {
        var esito = await ambiente.EseguiAsync(lettura);
        Assert.Empty(esito.Messaggi);
        return esito.Risultato;
    }

    /// <summary>
    /// Any message returned by the command fails the test.
    /// </summary>
    private async Task EseguiAsync(Func<ISchedaDiLavoroCommandService, Task> chiamata) =>
        Assert.Empty(await ambiente.EseguiAsync(chiamata));

    /// <summary>
    /// Price 50 × quantity 2 gives a total of 100, the figure the summary test expects.
    /// </summary>
    private static CreaLavoroCommand Lavoro(string descrizione) =>
        new() { Categoria = "A", Descrizione = descrizione, PrezzoUnitario = 50, Quantita = 2 };

    /// <summary>
    /// The values are, in order, description, comment, unit price 30, quantity 1 and addetto. The
    /// detail assertions read them back in that order.
    /// </summary>
    private static ModificaLavoroCommand Modifica(Guid idScheda, Guid id, Guid? idAddetto) =>
        new(idScheda, id, "Cambio filtri", "Urgente", 30, 1, idAddetto, null, null, null!);

    /// <summary>
    /// Fills only the order id in the parameters and passes them to whichever list method the
    /// caller picks.
    /// </summary>
    private async Task<ListaLavoriQueryModel[]> ListaAsync(Guid idScheda,
        Func<ISchedaDiLavoroQueryService, ListaLavoriQueryParameters, Task<PagedQueryResult<ListaLavoriQueryModel>>> lista) =>
        (await LeggiAsync(s => lista(s, new ListaLavoriQueryParameters { IdSchedaDiLavoro = idScheda }))).Items.ToArray();

    private Task<ListaLavoriQueryModel[]> LavoriAsync(Guid idScheda) => ListaAsync(idScheda, (s, p) => s.ListaLavoriAsync(p));
    private Task<ListaLavoriQueryModel[]> LavoriTecnicoAsync(Guid idScheda) => ListaAsync(idScheda, (s, p) => s.ListaLavoriAggiuntiDalTecnicoAsync(p));
    private Task<ListaLavoriQueryModel[]> LavoriAddizionaliAsync(Guid idScheda) => ListaAsync(idScheda, (s, p) => s.ListaLavoriAddizionaliAsync(p));

    /// <summary>
    /// Assert.Single needs the chosen collection to be empty before the call, so each order gets at
    /// most one job of each kind through this helper.
    /// </summary>
    private async Task<Guid> AggiungiLavoroAsync(Guid idScheda, bool tecnico = false)
    {
        var command = new AggiungiLavoriSchedaDiLavoroCommand(idScheda, new[] { Lavoro("Cambio olio") });
        // The same command goes to either method, so the two job kinds differ only by which method
        // is called.
        await EseguiAsync(s => tecnico ? s.AggiungiLavoriAggiuntiDaTecnico(command) : s.AggiungiLavori(command));
        var scheda = await SchedaAsync(idScheda);
        return Assert.Single(tecnico ? scheda.LavoriAggiuntiDalTecnico.Select(l => l.Id) : scheda.Lavori.Select(l => l.Id)).Value;
    }

    /// <summary>
    /// Loads the aggregate itself, so tests can check state that the query models do not expose.
    /// ForceGetValue fails if the order is not found.
    /// </summary>
    private Task<CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro> SchedaAsync(Guid idScheda) =>
        ambiente.LeggiAsync(async sp => (await sp.GetRequiredService<ISchedaDiLavoroRepository>().FindAsync(Identity.From(idScheda))).ForceGetValue());

    // ---- Planned jobs and jobs added by the technician ----

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public async Task Un_lavoro_aggiunto_compare_in_lista_e_nel_dettaglio(bool tecnico)
    {
        var idScheda = await CreaSchedaAsync();

        var idLavoro = await AggiungiLavoroAsync(idScheda, tecnico);

        var dettaglio = (await LeggiAsync(s => tecnico
            ? s.DettaglioLavoroAggiuntoDaTecnicoAsync(idScheda, idLavoro)
            : s.DettaglioLavoroAsync(idScheda, idLavoro))).ForceGetValue();
        // The values are the ones from Lavoro, and a new job is not yet executed.
        Assert.Equal(("Cambio olio", 2m, 50m, false), (dettaglio.Descrizione, dettaglio.Quantita, dettaglio.PrezzoUnitario, dettaglio.Eseguito));
        Assert.Single(tecnico ? await LavoriTecnicoAsync(idScheda) : await LavoriAsync(idScheda));
        // The other list stays empty, which shows that planned jobs and technician jobs are stored
        // apart.
        Assert.Empty(tecnico ? await LavoriAsync(idScheda) : await LavoriTecnicoAsync(idScheda));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public async Task Un_lavoro_modificato_cambia_descrizione_prezzo_e_addetto(bool tecnico)
    {
        var idScheda = await CreaSchedaAsync();
        var idLavoro = await AggiungiLavoroAsync(idScheda, tecnico);
        var command = Modifica(idScheda, idLavoro, ambiente.Utente.IdAddetto);

        await EseguiAsync(s => tecnico ? s.ModificaLavoroAggiuntoDaTecnico(command) : s.ModificaLavoro(command));

        var dettaglio = (await LeggiAsync(s => tecnico
            ? s.DettaglioLavoroAggiuntoDaTecnicoAsync(idScheda, idLavoro)
            : s.DettaglioLavoroAsync(idScheda, idLavoro))).ForceGetValue();
        // The values set by Modifica, plus the current user's addetto.
        Assert.Equal(("Cambio filtri", "Urgente", 30m, 1m, ambiente.Utente.IdAddetto),
            (dettaglio.Descrizione, dettaglio.Commento, dettaglio.PrezzoUnitario, dettaglio.Quantita, dettaglio.IdAddetto));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public async Task Un_lavoro_eliminato_sparisce_dalla_lista(bool tecnico)
    {
        var idScheda = await CreaSchedaAsync();
        var idLavoro = await AggiungiLavoroAsync(idScheda, tecnico);
        var command = new EliminaLavoroSchedaDiLavoroCommand(idScheda, idLavoro);

        await EseguiAsync(s => tecnico ? s.EliminaLavoroAggiuntoDaTecnico(command) : s.EliminaLavoro(command));

        Assert.Empty(tecnico ? await LavoriTecnicoAsync(idScheda) : await LavoriAsync(idScheda));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public async Task Un_lavoro_segnato_eseguito_e_poi_non_eseguito(bool tecnico)
    {
        var idScheda = await CreaSchedaAsync();
        var idLavoro = await AggiungiLavoroAsync(idScheda, tecnico);

        // Sets executed and then clears it. The execution date must appear with the first step and
        // disappear with the second.
        foreach (var eseguito in new[] { true, false })
        {
            var command = new ModificaEseguitoLavoroCommand { IdSchedaDiLavoro = idScheda, Ids = new[] { idLavoro }, Eseguito = eseguito };
            await EseguiAsync(s => tecnico ? s.ModificaEseguitoLavoriAggiuntiDaTecnico(command) : s.ModificaEseguitoLavori(command));

            var lavoro = Assert.Single(tecnico ? await LavoriTecnicoAsync(idScheda) : await LavoriAsync(idScheda));
            Assert.Equal(eseguito, lavoro.Eseguito);
            Assert.Equal(eseguito, lavoro.DataEsecuzione.HasValue);
        }
    }

    [Fact]
    public async Task Il_riepilogo_mostra_lavori_note_e_targa()
    {
        var idScheda = await CreaSchedaAsync();
        await AggiungiLavoroAsync(idScheda);
        await EseguiAsync(s => s.ModificaNoteInterneAsync(new ModificaNoteCommand(idScheda, "Chiave in bacheca")));

        var riepilogo = await LeggiAsync(s => s.RiepilogoLavoriAsync(idScheda));

        Assert.StartsWith("AB", riepilogo.Targa);
        Assert.Equal("Chiave in bacheca", riepilogo.NoteInterne);
        var lavoro = Assert.Single(riepilogo.Lavori);
        // Code "A" is read back with category name "Altro", and the total is 50 × 2 = 100.
        Assert.Equal(("Altro", "A", "Cambio olio", 100m), (lavoro.Categoria, lavoro.CodiceCategoria, lavoro.Descrizione, lavoro.PrezzoComplessivo));
    }

    [Theory]
    [InlineData(true, "F")]
    [InlineData(false, "I")]
    public async Task Lavori_aggiunti_spostano_la_scheda_in_da_fare_solo_se_il_centro_lo_prevede(bool sposta, string stato)
    {
        var idScheda = await CreaSchedaAsync();
        // Saves the centre configuration with every current value kept except the flag at sposta's
        // position. The callback returns 0 only because LeggiAsync needs a result.
        await ambiente.LeggiAsync(async sp =>
        {
            var centro = (await sp.GetRequiredService<ICentroRepository>().FindByCodiceCentroAsync(CodiceCentro.Parse(ambiente.Utente.CodiceCentro!))).ForceGetValue();
            var repository = sp.GetRequiredService<IConfigurazioneCentroRepository>();
            var c = (await repository.ConfigurazioneCentroAsync(centro)).ForceGetValue();
            // Modifica takes the default template object, not its id, so the template is loaded
            // first.
            var template = (await sp.GetRequiredService<ITemplateMasterCheckRepository>().FindAsync(c.IdTemplateMasterCheckPredefinito)).ForceGetValue();
            c.Modifica(template, c.NumeroGiorniPassati, c.NumeroGiorniFuturi, c.PermettiAssegnazioneLavoriAccettatori, c.NascondiPrezziNelMasterCheck,
                c.AbilitaGenerazioneProblemiVersioneLight, c.CompilazioneAutomaticaKilometriPercorrenzaAnnui, c.CompilazioneAutomaticaRichiamiPerLeInversioni,
                c.InvertiOrdinamentoSchedeInConsegna, c.InvertiOrdinamentoSchedeTerminate, c.ProponiTemplateMasterCheckInBaseAlTipoAlimentazione,
                sposta, c.SpostaSchedeInStatoTerminatoAutomaticamente, c.ApriMasterCheckDopoSpostamentoInVeicoliDaFare,
                c.MostraOpzioneNelMasterCheckPerSpostamentoVeicoliInSvolgimento);
            await repository.SaveAsync(c);
            return 0;
        });

        // The job is added only after the configuration is saved, so the new flag is already in
        // force.
        await AggiungiLavoroAsync(idScheda);

        // With the flag on, the state code is expected to be "F", otherwise "I".
        Assert.Equal(stato, (await SchedaAsync(idScheda)).Stato.Codice);
    }

    // ---- Tyres ----

    private async Task<Guid> MarcaAsync() =>
        await ambiente.LeggiAsync(async sp => (await sp.GetRequiredService<IMarcaPneumaticoRepository>().FindAll()).First().Id.Value);

    /// <summary>
    /// The brand is the first one in the repository. Size 205/55/16 at unit price 80 with the given
    /// quantity: the default of 2 yields two sold tyres to manage. The tyre job goes into Lavori,
    /// and Lavori.Single needs the order to have no other planned job.
    /// </summary>
    private async Task<Guid> AggiungiLavoroPneumaticiAsync(Guid idScheda, int quantita = 2)
    {
        var idMarca = await MarcaAsync();
        await EseguiAsync(s => s.AggiungiLavoroPneumatici(new CreaLavoroPneumaticiCommand(idScheda, idMarca, "Winter", null, "I",
            205, 55, 16, 91, "H", "Treno anteriore", 80, quantita, null, null)));
        return (await SchedaAsync(idScheda)).Lavori.Single().Id.Value;
    }

    [Fact]
    public async Task Un_lavoro_pneumatici_aggiunto_si_legge_nel_dettaglio()
    {
        var idScheda = await CreaSchedaAsync();

        var idLavoro = await AggiungiLavoroPneumaticiAsync(idScheda);

        var dettaglio = (await LeggiAsync(s => s.DettaglioLavoroPneumaticiAsync(idScheda, idLavoro))).ForceGetValue();
        Assert.Equal(("Winter", 205, 55, 16, 2, 80m), (dettaglio.Modello, dettaglio.Larghezza, dettaglio.Rapporto, dettaglio.Diametro, dettaglio.Quantita, dettaglio.PrezzoUnitario));
    }

    [Fact]
    public async Task Un_lavoro_pneumatici_modificato_cambia_misura_e_quantita()
    {
        var idScheda = await CreaSchedaAsync();
        var idLavoro = await AggiungiLavoroPneumaticiAsync(idScheda);
        var idMarca = await MarcaAsync();

        // Changes the size to 225/45/17, the quantity to 4 and the price to 95, and the detail
        // must show all of them.
        await EseguiAsync(s => s.ModificaLavoroPneumatici(new ModificaLavoroPneumaticiCommand(idLavoro, idScheda, idMarca, "Summer", null!, "E",
            225, 45, 17, 94, "V", "Quattro gomme", 95, 4, null, null)));

        var dettaglio = (await LeggiAsync(s => s.DettaglioLavoroPneumaticiAsync(idScheda, idLavoro))).ForceGetValue();
        Assert.Equal(("Summer", 225, 17, 4, 95m), (dettaglio.Modello, dettaglio.Larghezza, dettaglio.Diametro, dettaglio.Quantita, dettaglio.PrezzoUnitario));
    }

    /// <summary>
    /// Mounts only sold tyres at the given positions and leaves the other three tyre groups empty.
    /// Called with no pairs, it sends an empty mount.
    /// </summary>
    private static GestisciPneumaticiCommand Monta(Guid idScheda, params (Guid Id, string Posizione)[] venduti) =>
        new(idScheda, venduti.Select(v => new GestisciPneumaticoVendutoCommand(v.Id, v.Posizione, null!)),
            Enumerable.Empty<GestisciPneumaticoInUsoCommand>(), Enumerable.Empty<GestisciPneumaticoSmontatoCommand>(),
            Enumerable.Empty<GestisciPneumaticoInDepositoCommand>());

    [Fact]
    public async Task Gestire_i_pneumatici_monta_i_venduti_nelle_posizioni_date()
    {
        var idScheda = await CreaSchedaAsync();
        await AggiungiLavoroPneumaticiAsync(idScheda);
        var venduti = (await LeggiAsync(s => s.PneumaticiDaGestire(idScheda))).ForceGetValue().PneumaticiVenduti.ToArray();
        Assert.Equal(2, venduti.Length);
        Assert.All(venduti, v => Assert.False(v.Montato));

        // Mounts the two sold tyres at two different positions.
        await EseguiAsync(s => s.GestisciPneumatici(Monta(idScheda, (venduti[0].Id, "AS"), (venduti[1].Id, "AD"))));

        var daGestire = (await LeggiAsync(s => s.PneumaticiDaGestire(idScheda))).ForceGetValue();
        Assert.All(daGestire.PneumaticiVenduti, v => Assert.True(v.Montato));
        // Sorted, so "AD" comes before "AS" whatever order they are stored in.
        Assert.Equal(new[] { "AD", "AS" }, daGestire.PneumaticiInUso.Select(p => p.CodicePosizione).Order());
    }

    [Fact]
    public async Task Gestire_i_pneumatici_aggiornando_il_master_check_ne_rifa_i_controlli_pneumatici()
    {
        var idScheda = await CreaSchedaAsync();
        await AggiungiLavoroPneumaticiAsync(idScheda);
        // Moves the order to "to do" first, so that the order has a master check for the next
        // command to update.
        await EseguiAsync(s => s.SpostaSchedDiLavoroInVeicoliDaFareAsync(new SpostaSchedaDiLavoroInVeicoliDaFareCommand { Id = idScheda }));
        var venduti = (await LeggiAsync(s => s.PneumaticiDaGestire(idScheda))).ForceGetValue().PneumaticiVenduti.ToArray();

        await EseguiAsync(s => s.GestisciPneumaticiEAggiornaMasterCheck(Monta(idScheda, (venduti[0].Id, "PS"), (venduti[1].Id, "PD"))));

        var inUso = (await SchedaAsync(idScheda)).PneumaticiInUso.Select(p => p.Id).Order();
        var masterCheck = await ambiente.LeggiAsync(async sp =>
            (await sp.GetRequiredService<IMasterCheckRepository>().FindByIdSchedaDiLavoroAsync(Identity.From(idScheda))).ForceGetValue());
        Assert.Equal(2, inUso.Count());
        // The tyres in use on the order and the tyre checks in its master check must refer to the
        // same ids.
        Assert.Equal(inUso, masterCheck.ControlloPneumatici.ControlliPneumaticiInUso.Select(c => c.IdPneumatico).Order());
    }

    [Fact]
    public async Task Pneumatici_montati_due_volte_nella_stessa_posizione_sono_rifiutati()
    {
        var idScheda = await CreaSchedaAsync();
        await AggiungiLavoroPneumaticiAsync(idScheda);
        var venduti = (await LeggiAsync(s => s.PneumaticiDaGestire(idScheda))).ForceGetValue().PneumaticiVenduti.ToArray();

        // Both tyres go to "AS".
        var messaggi = await ambiente.EseguiAsync<ISchedaDiLavoroCommandService>(s => s.GestisciPneumatici(Monta(idScheda, (venduti[0].Id, "AS"), (venduti[1].Id, "AS"))));

        Assert.Equal("SDL-05", Assert.Single(messaggi).Code);
        // Nothing is mounted, so the rejected command changed no tyre at all.
        Assert.All((await LeggiAsync(s => s.PneumaticiDaGestire(idScheda))).ForceGetValue().PneumaticiVenduti, v => Assert.False(v.Montato));
    }

    // ---- Detected problems and additional jobs ----

    /// <summary>
    /// An order moved to "to do" (which creates its master check), whose master check is validated with one
    /// negative lamp check: the master check jobs raise the detected problem on the order.
    /// </summary>
    private async Task<(Guid IdScheda, Guid IdProblema)> CreaSchedaConProblemaAsync()
    {
        // Builds an order, adds a job and moves it to "to do". It then validates the master check
        // with negative lamp result "N", which must leave exactly one detected problem on the
        // order.
        var idScheda = await CreaSchedaAsync();
        await AggiungiLavoroAsync(idScheda);
        await EseguiAsync(s => s.SpostaSchedDiLavoroInVeicoliDaFareAsync(new SpostaSchedaDiLavoroInVeicoliDaFareCommand { Id = idScheda }));
        var masterCheck = await ambiente.LeggiAsync(async sp =>
            (await sp.GetRequiredService<IMasterCheckRepository>().FindByIdSchedaDiLavoroAsync(Identity.From(idScheda))).ForceGetValue());
        Assert.Empty(await ambiente.EseguiAsync<IMasterCheckCommandService>(s => s.ValidaMasterCheckAsync(new ModificaMasterCheckCommand
        {
            Id = masterCheck.Id.Value, Validato = true, HaErrori = true,
            Lampade = new[]
            {
                new ModificaControlloLampadaCommand
                {
                    // The full name is needed because this test file does not import that
                    // namespace.
                    Posizione = CentroServizi.Contracts.QueryModels.PosizioneLampada.AnterioreSinistro,
                    Controlli = { new ModificaEsitoControlloLampadaCommand { Codice = "Anabbagliante", TipoEsito = "N", Commento = "Lampada bruciata" } }
                }
            }
        })));
        return (idScheda, Assert.Single((await SchedaAsync(idScheda)).ProblemiRilevati).Id.Value);
    }

    private async Task<Guid> AccettaProblemaAsync(Guid idScheda, Guid idProblema)
    {
        // Guid.Empty is the job id because the job does not exist yet. Price 25 × quantity 2 gives
        // the total of 50 that the next test checks.
        await EseguiAsync(s => s.ImpostaProblemaRilevatoAccettatoAsync(new ModificaProblemiRilevatiCommand
        {
            IdSchedaLavoro = idScheda, IdProblemaRilevato = idProblema,
            DettaglioLavoro = new ModificaLavoroCommand(idScheda, Guid.Empty, "Sostituzione lampada", null!, 25, 2, null, null, null, null!)
        }));
        // Assert.Single needs the order to have had no additional job before the call.
        return Assert.Single((await SchedaAsync(idScheda)).LavoriAddizionali).Id.Value;
    }

    [Fact]
    public async Task Un_problema_accettato_diventa_un_lavoro_addizionale_e_la_scheda_passa_a_lavori_addizionali()
    {
        var (idScheda, idProblema) = await CreaSchedaConProblemaAsync();

        var idLavoro = await AccettaProblemaAsync(idScheda, idProblema);

        var lavoro = Assert.Single(await LavoriAddizionaliAsync(idScheda));
        Assert.Equal((idLavoro, "Sostituzione lampada", 50m), (lavoro.Id, lavoro.Descrizione, lavoro.PrezzoComplessivo));
        var dettaglio = (await LeggiAsync(s => s.DettaglioLavoroAddizionaleAsync(idScheda, idLavoro))).ForceGetValue();
        Assert.Equal(("Sostituzione lampada", 25m, 2m), (dettaglio.Descrizione, dettaglio.PrezzoUnitario, dettaglio.Quantita));
        var scheda = await SchedaAsync(idScheda);
        // Accepting sets the problem's response to "LA" and the order's state to "A".
        Assert.Equal(("LA", "A"), (scheda.ProblemiRilevati.Single().Risposta.Codice, scheda.Stato.Codice));
    }

    [Theory]
    [InlineData("LR")]
    [InlineData("LP")]
    public async Task Un_problema_rifiutato_o_posticipato_toglie_il_lavoro_addizionale_e_la_scheda_torna_in_svolgimento(string risposta)
    {
        var (idScheda, idProblema) = await CreaSchedaConProblemaAsync();
        await AccettaProblemaAsync(idScheda, idProblema);

        // Sets the response given by the theory ("LR" or "LP") on an already accepted problem.
        await EseguiAsync(s => s.ImpostaProblemaRilevatoRifutatoOPosticipatoAsync(new ModificaProblemiRilevatiCommand
        {
            IdSchedaLavoro = idScheda, IdProblemaRilevato = idProblema, Risposta = risposta
        }));

        var scheda = await SchedaAsync(idScheda);
        Assert.Empty(scheda.LavoriAddizionali);
        // Either response removes the job and sets the order's state to "S".
        Assert.Equal((risposta, "S"), (scheda.ProblemiRilevati.Single().Risposta.Codice, scheda.Stato.Codice));
    }

    [Fact]
    public async Task Un_lavoro_addizionale_si_modifica_e_si_segna_eseguito()
    {
        var (idScheda, idProblema) = await CreaSchedaConProblemaAsync();
        var idLavoro = await AccettaProblemaAsync(idScheda, idProblema);

        await EseguiAsync(s => s.ModificaLavoroAddizionale(Modifica(idScheda, idLavoro, ambiente.Utente.IdAddetto)));
        await EseguiAsync(s => s.ModificaEseguitoLavoriAddizionali(new ModificaEseguitoLavoroCommand { IdSchedaDiLavoro = idScheda, Ids = new[] { idLavoro }, Eseguito = true }));

        var dettaglio = (await LeggiAsync(s => s.DettaglioLavoroAddizionaleAsync(idScheda, idLavoro))).ForceGetValue();
        // The execution addetto is the current user's, the same one the modification assigned.
        Assert.Equal(("Cambio filtri", 30m, ambiente.Utente.IdAddetto, true, ambiente.Utente.IdAddetto),
            (dettaglio.Descrizione, dettaglio.PrezzoUnitario, dettaglio.IdAddetto, dettaglio.Eseguito, dettaglio.IdAddettoEsecuzione));
    }

    // ---- Notes, privacy signature, job acceptance ----

    [Fact]
    public async Task Le_note_cliente_modificate_si_rileggono()
    {
        var idScheda = await CreaSchedaAsync();

        await EseguiAsync(s => s.ModificaNoteClienteAsync(new ModificaNoteCommand(idScheda, "Rumore al freno")));

        Assert.Equal("Rumore al freno", (await LeggiAsync(s => s.NoteClienteAsync(idScheda))).Note);
    }

    [Theory]
    [InlineData(true, true, "firma-base64")]
    [InlineData(false, false, "firma-base64")]
    [InlineData(null, null, null)]
    public async Task La_risposta_alla_privacy_si_registra_sul_cliente_e_si_rilegge(bool? accettata, bool? letta, string? firmaLetta)
    {
        var idScheda = await CreaSchedaAsync();

        // The signature is sent in every case. When accettata is true, the read-back gives (true,
        // signature, a date). When it is false, it gives (false, signature, no date). When it is
        // null, it gives (null, null, no date).
        await EseguiAsync(s => s.ModificaFirmaAsync(new ModificaFirmaSchedaDiLavoroCommand(idScheda, accettata, "firma-base64", false)));

        var firma = await LeggiAsync(s => s.FirmaAsync(idScheda));
        Assert.Equal((letta, firmaLetta, accettata == true), (firma.InformativaPrivacyAccettata, firma.Firma, firma.DataAccettazione.HasValue));
        // The privacy notice counts as communicated whenever any answer, true or false, was given.
        Assert.Equal(accettata.HasValue, (await SchedaAsync(idScheda)).InformativaPrivacyComunicata);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public async Task L_accettazione_lavori_registra_firma_e_contatti_del_cliente_o_del_driver(bool aziendale)
    {
        var idScheda = await CreaSchedaAsync(aziendale);

        // Both the customer's and the driver's contacts are sent, and the type "B2B" or "B2C"
        // decides which pair is stored.
        await EseguiAsync(s => s.ModificaAccettazioneLavoriAsync(new ModificaAccettazioneLavoriSchedaDiLavoroCommand(idScheda, "firma-lavori",
            aziendale ? "B2B" : "B2C", "3409998877", "nuova@posta.it", "3405556666", "driver@posta.it")));

        var accettazione = await LeggiAsync(s => s.AccettazioneLavoriAsync(idScheda));
        Assert.Equal("firma-lavori", accettazione.Firma);
        Assert.NotNull(accettazione.DataAccettazione);
        // A business order stores the driver's phone and email, and a private order stores the
        // customer's.
        Assert.Equal(aziendale ? ("3405556666", "driver@posta.it") : ("3409998877", "nuova@posta.it"),
            aziendale ? (accettazione.TelefonoDriver, accettazione.EmailDriver) : (accettazione.CellulareCliente, accettazione.EmailCliente));
    }

    // ---- Error paths ----

    [Fact]
    public async Task Addetto_ponte_o_marca_sconosciuti_danno_il_loro_messaggio_e_la_scheda_non_cambia()
    {
        var idScheda = await CreaSchedaAsync();
        var idLavoro = await AggiungiLavoroAsync(idScheda);
        var sconosciuto = Guid.NewGuid();

        // An unknown addetto on a new job, an unknown second id on an edit, and an unknown brand
        // on a tyre job each return one message code, in that order.
        var messaggi = new[]
        {
            await ambiente.EseguiAsync<ISchedaDiLavoroCommandService>(s => s.AggiungiLavori(new AggiungiLavoriSchedaDiLavoroCommand(idScheda,
                new[] { new CreaLavoroCommand { Categoria = "A", Descrizione = "Freni", IdAddetto = sconosciuto } }))),
            await ambiente.EseguiAsync<ISchedaDiLavoroCommandService>(s => s.ModificaLavoro(
                new ModificaLavoroCommand(idScheda, idLavoro, "Freni", null!, null, null, null, sconosciuto, null, null!))),
            await ambiente.EseguiAsync<ISchedaDiLavoroCommandService>(s => s.AggiungiLavoroPneumatici(new CreaLavoroPneumaticiCommand(idScheda,
                sconosciuto, null, null, "E", 205, 55, 16, null, null, null, null, 2, null, null))),
        };

        Assert.Equal(new[] { "DMCAS-01", "DMCAS-02", "DMCAS-26" }, messaggi.Select(m => Assert.Single(m).Code));
        // The order still holds only its original job, so none of the three calls changed it.
        Assert.Equal("Cambio olio", Assert.Single((await SchedaAsync(idScheda)).Lavori).Descrizione);

        var (idSchedaConProblema, idProblema) = await CreaSchedaConProblemaAsync();
        // Accepting with an unknown addetto fails with the same code as adding a job with one.
        Assert.Equal("DMCAS-01", Assert.Single(await ambiente.EseguiAsync<ISchedaDiLavoroCommandService>(s => s.ImpostaProblemaRilevatoAccettatoAsync(
            new ModificaProblemiRilevatiCommand
            {
                IdSchedaLavoro = idSchedaConProblema, IdProblemaRilevato = idProblema,
                DettaglioLavoro = new ModificaLavoroCommand(idSchedaConProblema, Guid.Empty, "Lampada", null!, 25, 1, sconosciuto, null, null, null!)
            }))).Code);
        var scheda = await SchedaAsync(idSchedaConProblema);
        Assert.Empty(scheda.LavoriAddizionali);
        // The failed acceptance leaves no additional job and does not set the response to "LA".
        Assert.NotEqual("LA", scheda.ProblemiRilevati.Single().Risposta.Codice);
    }

    [Fact]
    public async Task Una_scheda_sconosciuta_o_di_un_altro_centro_da_il_messaggio_di_scheda_non_trovata()
    {
        var idScheda = await CreaSchedaAsync();
        // The order was made before a second centre is created. The test then expects that order
        // to be reported exactly like a random id.
        await ambiente.CreaCentroAsync();

        foreach (var id in new[] { idScheda, Guid.NewGuid() })
        {
            // Five command calls of different kinds, all of which must report the order as not
            // found.
            var chiamate = new Func<ISchedaDiLavoroCommandService, Task>[]
            {
                s => s.AggiungiLavori(new AggiungiLavoriSchedaDiLavoroCommand(id, new[] { Lavoro("Cambio olio") })),
                s => s.ModificaNoteClienteAsync(new ModificaNoteCommand(id, "Note")),
                s => s.ModificaEseguitoLavoriAddizionali(new ModificaEseguitoLavoroCommand { IdSchedaDiLavoro = id, Ids = new[] { Guid.NewGuid() }, Eseguito = true }),
                s => s.GestisciPneumatici(Monta(id)),
                s => s.ModificaFirmaAsync(new ModificaFirmaSchedaDiLavoroCommand(id, true, "firma", false)),
            };
            foreach (var chiamata in chiamate)
                Assert.Equal("DMCAS-15", Assert.Single(await ambiente.EseguiAsync(chiamata)).Code);
            // The query service reports the same code among its messages rather than throwing.
            Assert.Equal("DMCAS-15", Assert.Single((await ambiente.EseguiAsync<ISchedaDiLavoroQueryService, DettaglioNoteCliente>(s => s.NoteClienteAsync(id))).Messaggi).Code);
        }
    }
}

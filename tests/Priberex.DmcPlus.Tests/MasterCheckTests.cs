/*
 * Drives the master check end to end against the database. The helpers at the bottom build a
 * centre whose default template lists the check models, plus a vehicle and a work order moved to
 * "to do". The tests then save or validate that work order's master check through
 * IMasterCheckCommandService. Afterwards they read back the aggregate, the work order, the vehicle
 * and the query projections. The middle tests cover check models and templates: the codes returned
 * for duplicate, in-use or unknown input, and how the current centre code scopes lists and
 * drop-downs. Every helper asserts that its own commands returned no messages, so a broken setup
 * fails inside the helper.
 */
using Microsoft.Extensions.DependencyInjection;
using Npgsql;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.Application.Services.CommandServices;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.Application.Services.QueryServices;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Xunit;
using PosizionePneumatico = Priberex.DmcPlus.CentroServizi.Contracts.QueryModels.PosizionePneumatico;
using PosizioneLampada = Priberex.DmcPlus.CentroServizi.Contracts.QueryModels.PosizioneLampada;

namespace Priberex.DmcPlus.Tests;

/// <summary>
/// Jobs of the master check (filled in on a work order moved to "to do"), of the check models and of the
/// master-check templates.
/// </summary>
[Collection(CollezioneDatabase.Nome)]
public class MasterCheckTests
{
    /// <summary>
    /// Shared fixture. The tests rely on its CreaCentroAsync making a new centre the current user's
    /// centre, which later commands and queries then use.
    /// </summary>
    private readonly AmbienteDiProva ambiente;

    public MasterCheckTests(AmbienteDiProva ambiente) => this.ambiente = ambiente;

    // ---- Master check -------------------------------------------------------------------------------

    [Fact]
    public async Task ValidaMasterCheck_registra_esiti_e_firma_porta_i_problemi_sulla_scheda_e_la_sposta_in_svolgimento()
    {
        // Validated with errors. The negative oil check becomes the work order's only problem and
        // the positive wiper check adds none. The work order moves from to-do to in progress.
        var p = await PreparaMasterCheckAsync("Livello olio", "Tergicristalli");

        Assert.Empty(await ambiente.EseguiAsync<IMasterCheckCommandService>(s => s.ValidaMasterCheckAsync(new ModificaMasterCheckCommand
        {
            Id = p.IdMasterCheck, Validato = true, HaErrori = true,
            Controlli = [Negativo(p.IdControlli[0], "Basso"), new ModificaControlloMasterCheckCommand { Id = p.IdControlli[1], TipoEsito = "P" }],
            Lampade = [Lampada(PosizioneLampada.AnterioreSinistro, "P")]
        })));

        var mc = await LeggiMasterCheckAsync(p.IdMasterCheck);
        // The first validation sets FirmaPrimaValidazione. Ordine follows the template order, so
        // sorting by it gives oil first and then wipers.
        Assert.True(mc.Validato && mc.ValidatoConErrori && mc.FirmaPrimaValidazione.IsJust);
        Assert.Equal(["N", "P"], mc.Controlli.OrderBy(c => c.Ordine).Select(c => c.Esito.ForceGetValue().Tipo.Codice));
        Assert.Single(mc.ControlloLampade.Lampade);
        var scheda = await LeggiSchedaAsync(p.IdScheda);
        Assert.Equal(StatoSchedaDiLavoro.InSvolgimento, scheda.Stato);
        Assert.Equal(p.IdControlli[0], Assert.Single(scheda.ProblemiRilevati).IdControlloMasterCheck.ForceGetValue().Value);
    }

    [Fact]
    public async Task ValidaMasterCheck_light_porta_sulla_scheda_solo_i_problemi_posticipati_e_la_lascia_da_fare()
    {
        // In light mode only the check flagged ProblemaPosticipato reaches the work order, as a
        // postponed-job problem. The plain negative oil check does not, and the work order stays
        // in to-do.
        var p = await PreparaMasterCheckAsync("Livello olio", "Tergicristalli");
        var posticipato = Negativo(p.IdControlli[1], "Rotti");
        posticipato.ProblemaPosticipato = true;

        Assert.Empty(await ambiente.EseguiAsync<IMasterCheckCommandService>(s => s.ValidaMasterCheckAsync(new ModificaMasterCheckCommand
        {
            Id = p.IdMasterCheck, Validato = true, Controlli = [Negativo(p.IdControlli[0], "Basso"), posticipato],
            PneumaticiInUso = [], Freni = []
        }, isLight: true)));

        var scheda = await LeggiSchedaAsync(p.IdScheda);
        Assert.Equal(StatoSchedaDiLavoro.DaFare, scheda.Stato);
        var problema = Assert.Single(scheda.ProblemiRilevati);
        Assert.Equal(p.IdControlli[1], problema.IdControlloMasterCheck.ForceGetValue().Value);
        Assert.Equal(TipoRispostaProblemaRilevato.LavoroPosticipato, problema.Risposta);
    }

    [Fact]
    public async Task ValidaMasterCheck_light_senza_controlli_porta_il_pneumatico_posticipato_sulla_scheda()
    {
        // The command has no check items at all. A postponed negative tyre on its own still puts
        // one problem on the work order.
        var p = await PreparaMasterCheckAsync("Livello olio");
        var posticipato = Pneumatico(PosizionePneumatico.AnterioreSinistro, "N");
        posticipato.ProblemaPosticipato = true;

        Assert.Empty(await ambiente.EseguiAsync<IMasterCheckCommandService>(s => s.ValidaMasterCheckAsync(new ModificaMasterCheckCommand
        {
            Id = p.IdMasterCheck, Validato = true, PneumaticiInUso = [posticipato]
        }, isLight: true)));

        var problema = Assert.Single((await LeggiSchedaAsync(p.IdScheda)).ProblemiRilevati);
        Assert.Equal(TipoRispostaProblemaRilevato.LavoroPosticipato, problema.Risposta);
    }

    [Fact]
    public async Task ValidaMasterCheck_una_seconda_volta_tiene_il_problema_del_pneumatico()
    {
        var p = await PreparaMasterCheckAsync();
        // The first save gives the tyre its id on the command item, so the second save sends the same tyre.
        var comando = new ModificaMasterCheckCommand { Id = p.IdMasterCheck, PneumaticiInUso = [Pneumatico(PosizionePneumatico.AnterioreSinistro, "N")] };

        Assert.Empty(await ambiente.EseguiAsync<IMasterCheckCommandService>(s => s.ValidaMasterCheckAsync(comando)));
        // Problem id after the first save. The second save must keep this id, not drop the problem
        // and create a new one.
        var problema = Assert.Single((await LeggiSchedaAsync(p.IdScheda)).ProblemiRilevati).Id;
        Assert.Empty(await ambiente.EseguiAsync<IMasterCheckCommandService>(s => s.ValidaMasterCheckAsync(comando)));

        Assert.Equal(problema, Assert.Single((await LeggiSchedaAsync(p.IdScheda)).ProblemiRilevati).Id);
    }

    [Fact]
    public async Task ValidaChilometri_aggiorna_scheda_master_check_e_chilometri_del_veicolo()
    {
        var p = await PreparaMasterCheckAsync();

        // One call writes the mileage and key number onto the work order, marks the master check's
        // mileage as validated and updates the vehicle's current mileage.
        Assert.Empty(await ambiente.EseguiAsync<IMasterCheckCommandService>(s => s.ValidaChilometriMasterCheckAsync(
            new ValidaChilometriMasterCheckCommand { IdMasterCheck = p.IdMasterCheck, Chilometri = 61000, NumeroChiave = "K12" })));

        Assert.True((await LeggiMasterCheckAsync(p.IdMasterCheck)).ChilometriValidati);
        var scheda = await LeggiSchedaAsync(p.IdScheda);
        Assert.Equal(61000, scheda.KilometriAttuali.ForceGetValue().Value);
        Assert.Equal("K12", scheda.NumeroChiave.ForceGetValue());
        // The vehicle's mileage sits inside optional information. Bind gives Nothing if either
        // level is missing, and ForceGetValue then fails the test.
        var veicolo = await ambiente.LeggiAsync(async sp => (await sp.GetRequiredService<IVeicoloRepository>().FindAsync(Identity.From(p.IdVeicolo))).ForceGetValue());
        Assert.Equal(61000, veicolo.Informazioni.Bind(i => i.KilometriAttuali).ForceGetValue().Value);
    }

    [Fact]
    public async Task SalvaPneumatici_registra_i_controlli_e_crea_sulla_scheda_gli_stessi_pneumatici()
    {
        var p = await PreparaMasterCheckAsync();

        // Two tyres in use and one removed tyre with destination D. The work order gets tyres
        // whose ids match those the tyre checks point to, compared as sorted sets.
        Assert.Empty(await ambiente.EseguiAsync<IMasterCheckCommandService>(s => s.SalvaPneumaticiAsync(new ModificaMasterCheckCommand
        {
            Id = p.IdMasterCheck,
            PneumaticiInUso = [Pneumatico(PosizionePneumatico.AnterioreSinistro, "N"), Pneumatico(PosizionePneumatico.AnterioreDestro, "P")],
            PneumaticiSmontati = [Pneumatico(PosizionePneumatico.PosterioreSinistro, "P", destinazione: "D")]
        })));

        var mc = await LeggiMasterCheckAsync(p.IdMasterCheck);
        var scheda = await LeggiSchedaAsync(p.IdScheda);
        Assert.Equal(scheda.PneumaticiInUso.Select(x => x.Id).Order(), mc.ControlloPneumatici.ControlliPneumaticiInUso.Select(x => x.IdPneumatico).Order());
        Assert.Equal(scheda.PneumaticiSmontati.Single().Id, mc.ControlloPneumatici.ControlliPneumaticiSmontati.Single().IdPneumatico);
        Assert.Single(mc.ControlloPneumatici.ControlliPneumaticiInUso, c => c.CondizionePneumatico.Tipo == TipoEsitoControlloMasterCheck.Negativo);
    }

    [Fact]
    public async Task SalvaFreni_registra_i_soli_freni()
    {
        var p = await PreparaMasterCheckAsync();

        Assert.Empty(await ambiente.EseguiAsync<IMasterCheckCommandService>(s => s.SalvaFreniAsync(new ModificaMasterCheckCommand
        {
            Id = p.IdMasterCheck,
            Freni =
            [
                new ModificaControlloFrenoCommand
                {
                    // Front disc brake with a negative disc result and a positive pad reading of
                    // 6; the rear drum brake has no results. The drum brake must come back with no
                    // disc result.
                    Posizione = PosizionePneumatico.Anteriore, Tipo = TipologiaFreno.Disco, DiscoFrenoMisuraRilevata = 21.5m,
                    EsitoControlloDiscoFreno = Negativo(Guid.Empty, "Usurato"),
                    EsitoControlloPastigliaFreno = new ModificaControlloPastigliaFrenoCommand { TipoEsito = "P", Valore = 6 }
                },
                new ModificaControlloFrenoCommand { Posizione = PosizionePneumatico.Posteriore, Tipo = TipologiaFreno.Tamburo }
            ]
        })));

        // Brakes are found by type, not by position, because each type occurs once.
        var freni = (await LeggiMasterCheckAsync(p.IdMasterCheck)).ControlloFreni.ControlliFreni;
        var anteriore = Assert.Single(freni, f => f.Tipo == TipoFreno.Disco);
        Assert.Equal(TipoEsitoControlloMasterCheck.Negativo, anteriore.EsitoControlloDiscoFreno.ForceGetValue().Tipo);
        Assert.Equal(TipoEsitoControlloMasterCheck.Positivo, anteriore.EsitoControlloPastigliaFreno.ForceGetValue().Tipo);
        Assert.True(Assert.Single(freni, f => f.Tipo == TipoFreno.Tamburo).EsitoControlloDiscoFreno.IsNothing);
    }

    [Fact]
    public async Task SalvaLampade_registra_le_sole_lampade()
    {
        var p = await PreparaMasterCheckAsync();

        // Only the failed lamp carries a reason, which Lampada adds for N. It must come back with
        // EsitoNegativo set.
        Assert.Empty(await ambiente.EseguiAsync<IMasterCheckCommandService>(s => s.SalvaLampadeAsync(new ModificaMasterCheckCommand
        {
            Id = p.IdMasterCheck, Lampade = [Lampada(PosizioneLampada.AnterioreSinistro, "N"), Lampada(PosizioneLampada.Centrale, "P")]
        })));

        var lampade = (await LeggiMasterCheckAsync(p.IdMasterCheck)).ControlloLampade.Lampade;
        Assert.Equal(2, lampade.Count);
        Assert.Contains(lampade, l => l.Controlli.Single().TipoEsito == TipoEsitoControlloMasterCheck.Negativo && l.Controlli.Single().EsitoNegativo.IsJust);
    }

    [Fact]
    public async Task Un_master_check_sconosciuto_o_di_un_altro_centro_torna_come_messaggio()
    {
        var p = await PreparaMasterCheckAsync();
        // The id matches no master check. Each of the six calls must list DMCAS-17 among its
        // messages: standard and light validation, mileage, tyres, brakes and lamps.
        var sconosciuto = new ModificaMasterCheckCommand { Id = Guid.NewGuid(), PneumaticiInUso = [], Freni = [], Lampade = [], Controlli = [] };
        Func<IMasterCheckCommandService, ModificaMasterCheckCommand, Task>[] chiamate =
        [
            (s, c) => s.ValidaMasterCheckAsync(c), (s, c) => s.ValidaMasterCheckAsync(c, isLight: true),
            (s, c) => s.ValidaChilometriMasterCheckAsync(new ValidaChilometriMasterCheckCommand { IdMasterCheck = c.Id, Chilometri = 1 }),
            (s, c) => s.SalvaPneumaticiAsync(c), (s, c) => s.SalvaFreniAsync(c), (s, c) => s.SalvaLampadeAsync(c)
        ];

        foreach (var chiamata in chiamate)
            Assert.Contains("DMCAS-17", (await ambiente.EseguiAsync<IMasterCheckCommandService>(s => chiamata(s, sconosciuto))).Select(m => m.Code));

        // A new centre becomes current, so the real master check now belongs to another centre.
        // Every call must return some message, and the mileage stays unvalidated, which shows
        // nothing was written.
        await ambiente.CreaCentroAsync();
        sconosciuto.Id = p.IdMasterCheck;
        foreach (var chiamata in chiamate)
            Assert.NotEmpty(await ambiente.EseguiAsync<IMasterCheckCommandService>(s => chiamata(s, sconosciuto)));
        Assert.False((await LeggiMasterCheckAsync(p.IdMasterCheck)).ChilometriValidati);
    }

    [Fact]
    public async Task DatiMasterCheckTerminato_dà_i_controlli_di_una_scheda_terminata_prima_di_oggi()
    {
        var p = await PreparaMasterCheckAsync("Livello olio");
        Assert.Empty(await ambiente.EseguiAsync<IMasterCheckCommandService>(s => s.ValidaMasterCheckAsync(new ModificaMasterCheckCommand
        {
            Id = p.IdMasterCheck, Validato = true, Controlli = [Negativo(p.IdControlli[0], "Basso")],
            PneumaticiInUso = [Pneumatico(PosizionePneumatico.AnterioreSinistro, "N")]
        })));
        var chiamata = (Guid id) => ambiente.EseguiAsync<IMasterCheckQueryService, Maybe<ApiMasterCheckTerminatoDmcQueryModel>>(s => s.DatiMasterCheckTerminato(id));
        // The work order is not terminated yet, so the query answers DMCAS-36.
        Assert.Contains("DMCAS-36", (await chiamata(p.IdScheda)).Messaggi.Select(m => m.Code));

        var idsLavori = (await LeggiSchedaAsync(p.IdScheda)).Lavori.Select(l => l.Id.Value).ToList();
        // Jobs are marked done, the work is completed, and the work order is moved to terminated
        // vehicles, in that order. Each step must return no messages.
        Assert.Empty(await ambiente.EseguiAsync<ISchedaDiLavoroCommandService>(s => s.ModificaEseguitoLavori(new ModificaEseguitoLavoroCommand { IdSchedaDiLavoro = p.IdScheda, Ids = idsLavori, Eseguito = true })));
        Assert.Empty(await ambiente.EseguiAsync<ISchedaDiLavoroCommandService>(s => s.CompletaLavoriAsync(new CompletaLavoriCommand { Id = p.IdScheda })));
        Assert.Empty(await ambiente.EseguiAsync<ISchedaDiLavoroCommandService>(s => s.SpostaSchedDiLavoroInVeicoliTerminatiAsync(new SpostaSchedaDiLavoroInVeicoliTerminatiCommand { Id = p.IdScheda })));
        // Terminated today: handed out only from tomorrow.
        var oggi = await chiamata(p.IdScheda);
        Assert.True(oggi.Risultato.IsNothing);
        Assert.Contains("DMCAS-37", oggi.Messaggi.Select(m => m.Code));

        // DataTermine is a jsonb column that keeps the date under Value. The update rewrites it as
        // text for now minus one day, in YYYY-MM-DDTHH:MI:SS form, and EseguiSqlAsync asserts that
        // exactly one row changed.
        await EseguiSqlAsync("""UPDATE "SchedeDiLavoro" SET "DataTermine" = jsonb_set("DataTermine", '{Value}', to_jsonb(to_char(now() - interval '1 day', 'YYYY-MM-DD"T"HH24:MI:SS'))) WHERE "Id" = @id""", p.IdScheda);
        var dati = await chiamata(p.IdScheda);

        Assert.Empty(dati.Messaggi);
        // Ids come back as strings together with the current user's centre code, and the
        // termination date is yesterday.
        var mc = dati.Risultato.ForceGetValue();
        Assert.Equal((p.IdScheda.ToString(), p.IdMasterCheck.ToString(), ambiente.Utente.CodiceCentro), (mc.SchedaLavoroDmcId, mc.MasterCheckDmcId, mc.CodiceCentro));
        Assert.Equal(DateTime.Today.AddDays(-1), mc.DataTermineSchedaLavoro.Date);
        Assert.Single(Assert.Single(mc.ControlliGenerici).ProblemiRilevati);
        Assert.Single(mc.ControlliPneumatici.ControlliPneumaticiInUso);
        // An id that matches no work order answers DMCAS-09.
        Assert.Contains("DMCAS-09", (await chiamata(Guid.NewGuid())).Messaggi.Select(m => m.Code));
    }

    [Fact]
    public async Task GetMasterCheck_standard_e_light_e_sezioni_per_sync_danno_i_controlli_registrati()
    {
        var p = await PreparaMasterCheckValidatoAsync();
        var id = Identity.From(p.IdScheda);
        var scheda = await LeggiSchedaAsync(p.IdScheda);

        // The same work order is read five ways: the full and the light master check, and the
        // three per-section sync reads.
        var standard = (await QueryAsync(q => q.GetMasterCheck(id))).ForceGetValue();
        var light = (await QueryAsync(q => q.GetMasterCheck(id, isLight: true))).ForceGetValue();
        var pneumatici = (await QueryAsync(q => q.GetControlloPneumaticiPerSync(id))).ForceGetValue();
        var freni = (await QueryAsync(q => q.GetControlloFreniPerSync(id))).ForceGetValue();
        var lampade = (await QueryAsync(q => q.GetControlloLampadePerSync(id))).ForceGetValue();

        foreach (var mc in new[] { standard, light })
        {
            Assert.True(mc.MastercheckCaricato);
            // ControlliBase starts with the two centre models in template order, followed by the
            // system ones with codes PN, FR and LA.
            Assert.Equal(["PN", "FR", "LA"], mc.ControlliBase.Skip(2).Select(c => c.Codice));
            var (olio, tergicristalli) = (mc.ControlliBase.First(), mc.ControlliBase.ElementAt(1));
            Assert.All(new[] { olio, tergicristalli }, c => Assert.False(string.IsNullOrEmpty(c.Codice)));
            // Titles are the model name plus "?", as ComandoModello builds them. "Basso" is one of
            // the negative reasons that model lists.
            Assert.Equal(("Livello olio?", TipoEsitoControlloMasterCheckQueryModel.Negativo, "da rivedere", "Basso"),
                (olio.Titolo, olio.Esito.TipoEsito, olio.Esito.EsitoNegativo!.Commento, Assert.Single(olio.Esito.EsitoNegativo.MotivazioniAnteriori)));
            Assert.Equal(("Tergicristalli?", TipoEsitoControlloMasterCheckQueryModel.Positivo), (tergicristalli.Titolo, tergicristalli.Esito.TipoEsito));
            // The pad reading of 6 sent at validation comes back untyped, so it is converted to
            // decimal before the comparison.
            Assert.Equal(6m, Convert.ToDecimal(EsitoFreno(mc.ControlloFreni, PosizionePneumatico.AnterioreSinistro, "CTRL-FRENOPASTIGLIA").Valore));
            // Only the three lamps sent as N carry a negative result. Sorting makes the comparison
            // independent of list order.
            Assert.Equal([PosizioneLampada.AnterioreSinistro, PosizioneLampada.LateraleDestro, PosizioneLampada.Centrale],
                mc.ControlloLampade.Lampade.Where(l => l.Controlli.Any(c => c.Esito?.TipoEsito == TipoEsitoControlloMasterCheckQueryModel.Negativo)).Select(l => l.Posizione).Order());
        }
        // The light model lists only the tyres in use. The full model below lists the removed tyre
        // too.
        Assert.Equal(scheda.PneumaticiInUso.Select(x => x.Id.Value).Order(), IdsPneumatici(light.ControlloPneumatici));
        Assert.Equal([PosizioneLampada.AnterioreSinistro, PosizioneLampada.LateraleDestro, PosizioneLampada.Centrale],
            lampade.Lampade.Where(l => l.Controlli.Any(c => c.Esito?.TipoEsito == TipoEsitoControlloMasterCheckQueryModel.Negativo)).Select(l => l.Posizione).Order());

        // The full model and the sync sections: tyres in use and removed, disc and drum brakes.
        foreach (var (sezionePneumatici, sezioneFreni) in new[] { (standard.ControlloPneumatici, standard.ControlloFreni), (pneumatici, freni) })
        {
            // IdsPneumatici drops empty ids. The real tyre ids of the work order, in use plus
            // removed, must equal those of the section.
            Assert.Equal(scheda.PneumaticiInUso.Select(x => x.Id.Value).Concat(scheda.PneumaticiSmontati.Select(x => x.Id.Value)).Order(), IdsPneumatici(sezionePneumatici));
            var anteriore = sezionePneumatici.Pneumatici.Single(x => x.TipoPneumatico == TipoPneumatico.InUso && x.Posizione == PosizionePneumatico.AnterioreSinistro);
            Assert.Equal(TipoEsitoControlloMasterCheckQueryModel.Negativo, anteriore.Controlli.Single(c => c.Codice == "CTRL-CONDIZIONECONFORMITAPENUMATICO").Esito.TipoEsito);
            // Only one removed position carries a tyre id, and its destination check holds the D
            // that was sent.
            var smontato = sezionePneumatici.Pneumatici.Single(x => x.TipoPneumatico == TipoPneumatico.Smontato && x.IdPneumatico != Guid.Empty);
            Assert.Equal("D", smontato.Controlli.Single(c => c.Codice == "CTRL-DESTINAZIONEPENUMATICO").Esito.Valore);
            var disco = EsitoFreno(sezioneFreni, PosizionePneumatico.AnterioreSinistro, "CTRL-FRENODISCO");
            Assert.Equal((TipoEsitoControlloMasterCheckQueryModel.Negativo, "da rivedere"), (disco.TipoEsito, disco.EsitoNegativo!.Commento));
            // The rear-left drum brake, sent with no results, reads true for its drum check.
            Assert.Equal(true, EsitoFreno(sezioneFreni, PosizionePneumatico.PosterioreSinistro, "CTRL-FRENOATAMBURO").Valore);
        }
    }

    [Fact]
    public async Task Problemi_commenti_lavori_chilometri_note_usura_finta_e_scheda_con_pneumatici_del_master_check()
    {
        var p = await PreparaMasterCheckValidatoAsync();
        var id = Identity.From(p.IdScheda);
        // The customer notes set here show up as the problems' note, in the sync notes and in the
        // view.
        Assert.Empty(await ambiente.EseguiAsync<ISchedaDiLavoroCommandService>(s => s.ModificaNoteClienteAsync(new ModificaNoteCommand(p.IdScheda, "Rumore al freno"))));
        // Match gives Guid.Empty for problems not tied to a check item, so only the oil problem's
        // link equals the first check id.
        var idProblemaOlio = (await LeggiSchedaAsync(p.IdScheda)).ProblemiRilevati.Single(x => x.IdControlloMasterCheck.Match(c => c.Value, Guid.Empty) == p.IdControlli[0]).Id.Value;
        // Accepting the oil problem with a job creates an additional job. IdLavoroAddizionale then
        // links the problem to that job.
        Assert.Empty(await ambiente.EseguiAsync<ISchedaDiLavoroCommandService>(s => s.ImpostaProblemaRilevatoAccettatoAsync(new ModificaProblemiRilevatiCommand
        {
            IdSchedaLavoro = p.IdScheda, IdProblemaRilevato = idProblemaOlio,
            DettaglioLavoro = new ModificaLavoroCommand(p.IdScheda, Guid.Empty, "Rabbocco olio", null!, 15, 1, null, null, null, null!)
        })));
        Assert.Empty(await ambiente.EseguiAsync<ISchedaDiLavoroCommandService>(s => s.AggiungiLavoriAggiuntiDaTecnico(new AggiungiLavoriSchedaDiLavoroCommand(p.IdScheda,
            [new CreaLavoroCommand { Descrizione = "Sostituzione spazzole", Categoria = "A", Quantita = 1 }]))));

        // Problems are read after the notes, the acceptance and the technician's job, so all three
        // show up here.
        var problemi = (await QueryAsync(q => q.GetProblemiRilevati(id))).ForceGetValue();
        Assert.Equal("Rumore al freno", problemi.Note);
        // Six problems: the oil check, the front-left tyre, the front disc brake and the three
        // failed lamps.
        Assert.Equal(6, problemi.ProblemiRilevati.Count());
        var olio = problemi.ProblemiRilevati.Single(x => x.Id == idProblemaOlio);
        Assert.Equal(("Basso", RispostaProblemaRilevato.Accettato), (Assert.Single(olio.Descrizioni), olio.Risposta));
        // Tutti splits the jobs three ways: the job added in setup, the one added by the
        // technician and the additional one from the accepted problem.
        var lavori = await QueryAsync(q => q.GetLavoriPerTipo(id, MasterCheckLavoriQueryModel.TipoLavoro.Tutti));
        Assert.Equal(("Tagliando", "Sostituzione spazzole", "Rabbocco olio"),
            (Assert.Single(lavori.Lavori.Items).Descrizione, Assert.Single(lavori.LavoriAggiuntiDalTecnico.Items).Descrizione, Assert.Single(lavori.LavoriAddizionali.Items).Descrizione));
        Assert.Equal(olio.IdLavoroAddizionale, lavori.LavoriAddizionali.Items.Single().Id);
        // With AggiuntoDalTecnico the plain Lavori list comes back empty.
        Assert.Empty((await QueryAsync(q => q.GetLavoriPerTipo(id, MasterCheckLavoriQueryModel.TipoLavoro.AggiuntoDalTecnico))).Lavori.Items);

        // The custom check, the tyre and the brake disc failed with a comment; the lamps without.
        var conCommento = problemi.ProblemiRilevati.Where(x => x.HaCommentoOFoto).ToList();
        // The custom check has no CodiceControllo, so it maps to an empty string, which sorts
        // first. The lamps failed with a reason but no comment, so they are left out.
        Assert.Equal(["", "CondizionePneumatico", "ControlloDiscoFreno"], conCommento.Select(x => x.CodiceControllo ?? "").Order());
        foreach (var problema in conCommento)
            Assert.Equal("da rivedere", (await QueryAsync(q => q.GetCommentoFotoDaProblema(id, Identity.From(problema.Id)))).Commento);

        // The sync mileage reports the master check's id with the 61000 km validated in setup.
        var chilometri = (await QueryAsync(q => q.GetChilometraggioPerSync(id))).ForceGetValue();
        Assert.Equal((p.IdMasterCheck, 61000, true), (chilometri.Id, chilometri.Chilometraggio, chilometri.ChilometraggioValidato));
        Assert.Equal("Rumore al freno", (await QueryAsync(q => q.GetNotePerSync(id))).ForceGetValue().Note);
        var usura = await QueryAsync(q => q.GetUsuraFinta());
        Assert.Equal("CTRL-USURAPENUMATICO", usura.Codice);
        // The fake wear check has three measurements, in the order MIS-E, MIS-C, MIS-I.
        Assert.Equal(["MIS-E", "MIS-C", "MIS-I"], usura.ModelloValore.Controlli.Select(c => c.Codice));

        // The view query is resolved straight from the provider, because it is not behind
        // IMasterCheckQuery.
        var vista = await ambiente.LeggiAsync(sp => sp.GetRequiredService<IMasterCheckSchedaDiLavoroConPneumaticiViewQuery>().MasterCheckSchedaDiLavoroByIdAsync(id));
        Assert.Equal((p.IdVeicolo, 61000, "K12", "Rumore al freno"),
            (vista.IdVeicolo.ForceGetValue().Value, vista.KilometriAttuali.ForceGetValue().Value, vista.NumeroChiave, vista.NoteCliente.ForceGetValue().Valore));
        // Type codes for the view's tyres: two in use and one removed.
        Assert.Equal(["I", "I", "S"], vista.Pneumatici.Select(x => x.Tipo).Order());

        // The brake disc saved again as passed: its problem stays on the work order, with no comment to show.
        Assert.Empty(await ambiente.EseguiAsync<IMasterCheckCommandService>(s => s.SalvaFreniAsync(new ModificaMasterCheckCommand
        {
            Id = p.IdMasterCheck,
            Freni = [new ModificaControlloFrenoCommand { Posizione = PosizionePneumatico.AnterioreSinistro, Tipo = TipologiaFreno.Disco, EsitoControlloDiscoFreno = new ModificaControlloMasterCheckCommand { TipoEsito = "P" } }]
        })));
        var freno = (await QueryAsync(q => q.GetProblemiRilevati(id))).ForceGetValue().ProblemiRilevati.Single(x => x.CodiceControllo == "ControlloDiscoFreno");
        Assert.False(freno.HaCommentoOFoto);
    }

    // ---- Check models -------------------------------------------------------------------------------

    [Fact]
    public async Task CreaModelloControllo_generale_o_del_centro_compare_nella_lista_giusta()
    {
        await ambiente.CreaCentroAsync();
        var codice = NuovoCodice("MC");

        // Two models share one code prefix: G is general and C is bound to the current centre.
        Assert.Empty(await ambiente.EseguiAsync<IModelloControlloCommandService>(s => s.CreaModelloControlloAsync(ComandoModello(codice + "G", "Livello olio"))));
        Assert.Empty(await ambiente.EseguiAsync<IModelloControlloCommandService>(s => s.CreaModelloControlloAsync(ComandoModello(codice + "C", "Livello olio", specificoPerCentro: true))));

        var generale = Assert.Single(await ListaModelliAsync(codice, perCentro: false));
        // A new model is in state A, used by no template, and as a general model it has no centre
        // id.
        Assert.Equal((codice + "G", "Livello olio", "A", 0, (Guid?)null), (generale.Codice, generale.Nome, generale.Stato, generale.NumeroTemplateMasterCheckUtilizzatori, generale.IdCentro));
        // Listing with the current centre code returns only the centre's own model.
        Assert.Equal(codice + "C", Assert.Single(await ListaModelliAsync(codice, perCentro: true)).Codice);
    }

    [Fact]
    public async Task ModificaModelloControllo_cambia_nome_e_stato()
    {
        await ambiente.CreaCentroAsync();
        var idModello = await CreaModelloAsync("Livello olio");
        var codice = (await ModelloAsync(idModello)).Codice.Codice;

        // Same code and id, new name and state I. ComandoModello passes an id only for edits.
        Assert.Empty(await ambiente.EseguiAsync<IModelloControlloCommandService>(s => s.ModificaModelloControlloAsync(ComandoModello(codice, "Livello liquido freni", id: idModello, stato: "I"))));

        var modello = Assert.Single(await ListaModelliAsync(codice, perCentro: false));
        Assert.Equal(("Livello liquido freni", "I"), (modello.Nome, modello.Stato));
    }

    [Fact]
    public async Task EliminaModelloControllo_lo_toglie_dalla_lista()
    {
        await ambiente.CreaCentroAsync();
        var idModello = await CreaModelloAsync("Livello olio");
        var codice = (await ModelloAsync(idModello)).Codice.Codice;

        Assert.Empty(await ambiente.EseguiAsync<IModelloControlloCommandService>(s => s.EliminaModelloControlloAsync(new EliminaModelloControlloCommand(idModello))));

        Assert.Empty(await ListaModelliAsync(codice, perCentro: false));
    }

    [Fact]
    public async Task Modelli_utilizzati_e_disponibili_per_un_template()
    {
        await ambiente.CreaCentroAsync();
        var (usato, libero) = (await CreaModelloAsync("Livello olio"), await CreaModelloAsync("Tergicristalli"));
        var idTemplate = await CreaTemplateAsync(usato);

        var usati = await ambiente.EseguiAsync<IModelloControlloQueryService, IEnumerable<RiepilogoModelloControlloTemplateMasterCheck>>(s => s.ModelliControlloPerTemplateMasterCheckAsync(idTemplate));
        var disponibili = await ambiente.EseguiAsync<IModelloControlloQueryService, IEnumerable<RiepilogoModelloControlloDisponibilePerTemplateMasterCheck>>(s => s.ModelliControlloDisponibiliPerTemplateMasterCheckAsync(idTemplate));

        // The used model appears once with order 1, as CreaTemplateAsync assigns. The free model
        // is offered as available and the used one is not.
        var riga = Assert.Single(usati.Risultato);
        Assert.Equal((usato, 1, "Livello olio"), (riga.Id, riga.Ordine, riga.Nome));
        Assert.Contains(disponibili.Risultato, m => m.Id == libero);
        Assert.DoesNotContain(disponibili.Risultato, m => m.Id == usato);
    }

    [Fact]
    public async Task Codice_doppio_modello_in_uso_e_template_sconosciuto_tornano_come_messaggi()
    {
        await ambiente.CreaCentroAsync();
        var idModello = await CreaModelloAsync("Livello olio");
        var altro = await CreaModelloAsync("Tergicristalli");
        var codice = (await ModelloAsync(idModello)).Codice.Codice;
        await CreaTemplateAsync(idModello);

        // Reusing a code answers MCM-01 both when creating and when editing another model.
        // Deleting a model that a template uses answers MCM-03. The models stay unchanged.
        Assert.Equal(["MCM-01"], (await ambiente.EseguiAsync<IModelloControlloCommandService>(s => s.CreaModelloControlloAsync(ComandoModello(codice, "Copia")))).Select(m => m.Code));
        Assert.Equal(["MCM-01"], (await ambiente.EseguiAsync<IModelloControlloCommandService>(s => s.ModificaModelloControlloAsync(ComandoModello(codice, "Copia", id: altro)))).Select(m => m.Code));
        Assert.Equal(["MCM-03"], (await ambiente.EseguiAsync<IModelloControlloCommandService>(s => s.EliminaModelloControlloAsync(new EliminaModelloControlloCommand(idModello)))).Select(m => m.Code));
        Assert.Single(await ListaModelliAsync(codice, perCentro: false));
        Assert.Equal("Tergicristalli", (await ModelloAsync(altro)).Nome);

        var sconosciuto = Guid.NewGuid();
        // An unknown template id answers DMCAS-38 on both model lists.
        Assert.Equal(["DMCAS-38"], (await ambiente.EseguiAsync<IModelloControlloQueryService, IEnumerable<RiepilogoModelloControlloTemplateMasterCheck>>(s => s.ModelliControlloPerTemplateMasterCheckAsync(sconosciuto))).Messaggi.Select(m => m.Code));
        Assert.Equal(["DMCAS-38"], (await ambiente.EseguiAsync<IModelloControlloQueryService, IEnumerable<RiepilogoModelloControlloDisponibilePerTemplateMasterCheck>>(s => s.ModelliControlloDisponibiliPerTemplateMasterCheckAsync(sconosciuto))).Messaggi.Select(m => m.Code));
    }

    // ---- Templates ----------------------------------------------------------------------------------

    [Fact]
    public async Task CreaTemplateMasterCheck_generale_o_del_centro_compare_nella_lista_giusta()
    {
        await ambiente.CreaCentroAsync();
        var codice = NuovoCodice("T");

        // The first argument marks the template as created by the centre, which comes back as
        // CreatoDalCentro.
        Assert.Empty(await ambiente.EseguiAsync<ITemplateMasterCheckCommandService>(s => s.CreaTemplateMasterCheckAsync(new CreaTemplateMasterCheckCommand(false, codice + "G", "Generale"))));
        Assert.Empty(await ambiente.EseguiAsync<ITemplateMasterCheckCommandService>(s => s.CreaTemplateMasterCheckAsync(new CreaTemplateMasterCheckCommand(true, codice + "C", "Del centro"))));

        var lista = await ListaTemplateAsync(codice);
        // With the centre code both templates are listed, and the sorted tuples put C before G.
        Assert.Equal([(codice + "C", true, "A"), (codice + "G", false, "A")], lista.Select(t => (t.Codice, t.CreatoDalCentro, t.Stato)).Order());
        // Without the centre code only the general template is listed.
        Assert.Equal(codice + "G", Assert.Single(await ListaTemplateAsync(codice, perCentro: false)).Codice);
    }

    [Fact]
    public async Task ModificaTemplateMasterCheck_cambia_codice_nome_e_stato()
    {
        await ambiente.CreaCentroAsync();
        var idTemplate = await CreaTemplateAsync();
        var codice = NuovoCodice("T");

        // Code, name and state all change while the id stays the same.
        Assert.Empty(await ambiente.EseguiAsync<ITemplateMasterCheckCommandService>(s => s.ModificaTemplateMasterCheckAsync(new ModificaTemplateMasterCheckCommand(idTemplate, codice, "Rinominato", "I", null!))));

        var template = Assert.Single(await ListaTemplateAsync(codice));
        Assert.Equal((idTemplate, "Rinominato", "I"), (template.Id, template.Nome, template.Stato));
    }

    [Fact]
    public async Task EliminaTemplateMasterCheck_non_usato_lo_toglie_dalla_lista()
    {
        await ambiente.CreaCentroAsync();
        var idTemplate = await CreaTemplateAsync();

        Assert.Empty(await ambiente.EseguiAsync<ITemplateMasterCheckCommandService>(s => s.EliminaTemplateMasterCheckAsync(new EliminaTemplateMasterCheckCommand(idTemplate))));

        // After deletion the detail comes back as Nothing.
        Assert.True((await DettaglioTemplateAsync(idTemplate)).IsNothing);
    }

    [Fact]
    public async Task ImpostaModelliControlliUtilizzati_sostituisce_i_controlli_del_template()
    {
        await ambiente.CreaCentroAsync();
        var (primo, secondo) = (await CreaModelloAsync("Livello olio"), await CreaModelloAsync("Tergicristalli"));
        var idTemplate = await CreaTemplateAsync(primo);

        // The new list replaces the template's checks. The first model is dropped and the second
        // is kept with order 1 and marked mandatory. The id that matches no model leaves no row
        // and raises no message.
        Assert.Empty(await ambiente.EseguiAsync<ITemplateMasterCheckCommandService>(s => s.ImpostaModelliControlliUtilizzatiAsync(new ImpostaModelliControlliUtilizzatiTemplateMasterCheckCommand(idTemplate,
            [new(secondo, 1, true), new(Guid.NewGuid(), 2, false)]))));

        var controllo = Assert.Single((await DettaglioTemplateAsync(idTemplate)).ForceGetValue().Controlli);
        Assert.Equal((secondo, 1, true), (controllo.IdModelloControlloMasterCheck, controllo.Ordine, controllo.Obbligatorio));
    }

    [Fact]
    public async Task ClonaTemplateMasterCheck_copia_i_controlli_con_nuovo_codice()
    {
        await ambiente.CreaCentroAsync();
        var idModello = await CreaModelloAsync("Livello olio");
        var originale = await CreaTemplateAsync(idModello);
        var codice = NuovoCodice("T");

        // Cloned with a new code and name; the clone's single check points to the same model.
        Assert.Empty(await ambiente.EseguiAsync<ITemplateMasterCheckCommandService>(s => s.ClonaTemplateMasterCheckAsync(new ClonaTemplateMasterCheckCommand(originale, true, codice, "Copia"))));

        var clone = (await DettaglioTemplateAsync(Assert.Single(await ListaTemplateAsync(codice)).Id)).ForceGetValue();
        Assert.Equal((codice, "Copia"), (clone.Codice, clone.Nome));
        Assert.Equal(idModello, Assert.Single(clone.Controlli).IdModelloControlloMasterCheck);
    }

    [Fact]
    public async Task UtilizzaTemplatePerTuttiCentri_lo_mette_nel_menu_di_ogni_centro()
    {
        // CreaCentroAsync runs twice. The first centre's code is kept here and the second centre
        // becomes the current one.
        await ambiente.CreaCentroAsync();
        var altroCentro = ambiente.Utente.CodiceCentro;
        await ambiente.CreaCentroAsync();
        var codice = NuovoCodice("T");
        Assert.Empty(await ambiente.EseguiAsync<ITemplateMasterCheckCommandService>(s => s.CreaTemplateMasterCheckAsync(new CreaTemplateMasterCheckCommand(false, codice, "Per tutti"))));
        var idTemplate = Assert.Single(await ListaTemplateAsync(codice, perCentro: false)).Id;
        // A general template is absent from the current centre's drop-down until it is used for
        // all centres. Afterwards it appears there, and the earlier centre is listed among its
        // users.
        Assert.DoesNotContain(idTemplate, (await DropDownAsync()).Risultato.Keys);

        Assert.Empty(await ambiente.EseguiAsync<ITemplateMasterCheckCommandService>(s => s.UtilizzaTemplateMasterPerTuttiCentriAsync(new UtilizzaTemplateMasterCheckPerTuttiCentriCommand(idTemplate))));

        Assert.Equal("Per tutti", (await DropDownAsync()).Risultato[idTemplate]);
        Assert.Contains(altroCentro, Assert.Single(await ListaTemplateAsync(codice, perCentro: false)).CodiciCentriUtilizzatori);
    }

    [Fact]
    public async Task Template_in_uso_sconosciuto_o_centro_sconosciuto_tornano_come_messaggi()
    {
        await ambiente.CreaCentroAsync();
        var idTemplate = await CreaTemplateAsync();
        // The template becomes the centre's default and its use is toggled for the current centre.
        // The system default template id is then read from the system configuration.
        await UsaTemplateComePredefinitoAsync(idTemplate);
        Assert.Empty(await ambiente.EseguiAsync<IConfigurazioneCentroCommandService>(s => s.CommutaUtilizzoTemplateMasterCheckPerCentroCorrenteAsync(new CommutaUtilizzoTemplateMasterCheckPerCentroCommand(idTemplate))));
        var idTemplateDiSistema = await ambiente.LeggiAsync(async sp => (await sp.GetRequiredService<IConfigurazioneSistemaRepository>().ConfigurazioneSistemaAsync()).ForceGetValue().IdTemplateMasterCheckPredefinito.Value);

        // Deleting either the centre's default template or the system one answers TMC-01, and the
        // template survives.
        foreach (var id in new[] { idTemplate, idTemplateDiSistema })
            Assert.Equal(["TMC-01"], (await ambiente.EseguiAsync<ITemplateMasterCheckCommandService>(s => s.EliminaTemplateMasterCheckAsync(new EliminaTemplateMasterCheckCommand(id)))).Select(m => m.Code));
        Assert.True((await DettaglioTemplateAsync(idTemplate)).IsJust);

        var sconosciuto = Guid.NewGuid();
        // Each of the four commands on an unknown template id answers DMCAS-38 and nothing else.
        Func<ITemplateMasterCheckCommandService, Task>[] chiamate =
        [
            s => s.ModificaTemplateMasterCheckAsync(new ModificaTemplateMasterCheckCommand(sconosciuto, "X", "X", "A", [])),
            s => s.EliminaTemplateMasterCheckAsync(new EliminaTemplateMasterCheckCommand(sconosciuto)),
            s => s.ImpostaModelliControlliUtilizzatiAsync(new ImpostaModelliControlliUtilizzatiTemplateMasterCheckCommand(sconosciuto, [])),
            s => s.ClonaTemplateMasterCheckAsync(new ClonaTemplateMasterCheckCommand(sconosciuto, false, "X", "X"))
        ];
        foreach (var chiamata in chiamate)
            Assert.Equal(["DMCAS-38"], (await ambiente.EseguiAsync(chiamata)).Select(m => m.Code));
        Assert.True((await DettaglioTemplateAsync(sconosciuto)).IsNothing);

        // The centre code matches no centre, so both the drop-down and a centre template creation
        // answer DMCAS-22.
        ambiente.Utente.CodiceCentro = "NESSUNO";
        Assert.Equal(["DMCAS-22"], (await DropDownAsync()).Messaggi.Select(m => m.Code));
        Assert.Equal(["DMCAS-22"], (await ambiente.EseguiAsync<ITemplateMasterCheckCommandService>(s => s.CreaTemplateMasterCheckAsync(new CreaTemplateMasterCheckCommand(true, "X", "X")))).Select(m => m.Code));
    }

    // ---- Helpers ------------------------------------------------------------------------------------

    private sealed record MasterCheckDiProva(Guid IdVeicolo, Guid IdScheda, Guid IdMasterCheck, Guid[] IdControlli);

    /// <summary>
    /// Upper-case code with no space. For example, prefix MC gives MC followed by 8 hex digits, 10
    /// characters in all.
    /// </summary>
    private static string NuovoCodice(string prefisso) => prefisso + Guid.NewGuid().ToString("N")[..8].ToUpperInvariant();

    /// <summary>
    /// Negative result with one reason and the comment "da rivedere". The comment queries later
    /// read that comment back.
    /// </summary>
    private static ModificaControlloMasterCheckCommand Negativo(Guid id, string motivazione) =>
        new() { Id = id, TipoEsito = "N", MotivazioniAnteriori = [motivazione], Commento = "da rivedere" };

    /// <summary>
    /// One lamp check under ControlloLampada.CodiceAltro. A negative result gets the reason
    /// "Spenta"; any other result gets no reason.
    /// </summary>
    private static ModificaControlloLampadaCommand Lampada(PosizioneLampada posizione, string esito) => new()
    {
        Posizione = posizione,
        Controlli = [new ModificaEsitoControlloLampadaCommand { Codice = ControlloLampada.CodiceAltro, TipoEsito = esito, Motivazioni = esito == "N" ? ["Spenta"] : [] }]
    };

    /// <summary>
    /// Tyre with a fixed size, model and wear. Only a negative condition carries a reason and a
    /// comment, built through Negativo.
    /// </summary>
    private static ModificaControlloPneumaticoCommand Pneumatico(PosizionePneumatico posizione, string esito, string destinazione = "-") => new()
    {
        Posizione = posizione, Categoria = "E", Destinazione = destinazione, Modello = "Energy", Dot = "2223",
        MisuraLarghezza = 205, MisuraSerie = 55, MisuraDiametro = 16, MisuraIndiceCarico = 91, MisuraIndiceVelocita = "V",
        UsuraInterno = 4, UsuraCentro = 4, UsuraEsterno = 4,
        CondizionePneumatico = esito == "N" ? Negativo(Guid.Empty, "Usurato") : new ModificaControlloMasterCheckCommand { TipoEsito = esito }
    };

    /// <summary>
    /// Positional command. The title is the name plus "?", and the negative reasons "Basso" and
    /// "Rotti" are the ones the tests send back as MotivazioniAnteriori. id stays default for
    /// creation.
    /// </summary>
    private ModelloControlloCommand ComandoModello(string codice, string nome, bool specificoPerCentro = false, Guid id = default, string stato = "A") =>
        new(specificoPerCentro, id, "C", stato, codice, nome, nome + "?", "A", "A", true, true, false, false, "S",
            [new MotivazioneEsitoNegativoCommand("Basso"), new MotivazioneEsitoNegativoCommand("Rotti")], true, false, false, []);

    /// <summary>
    /// The create command returns only messages, so the new id is read back from the repository by
    /// the unique code.
    /// </summary>
    private async Task<Guid> CreaModelloAsync(string nome)
    {
        var codice = NuovoCodice("MC");
        Assert.Empty(await ambiente.EseguiAsync<IModelloControlloCommandService>(s => s.CreaModelloControlloAsync(ComandoModello(codice, nome))));
        return await ambiente.LeggiAsync(async sp => (await sp.GetRequiredService<IModelloControlloMasterCheckRepository>().FindByCodice(codice)).Id.Value);
    }

    /// <summary>
    /// Creates a centre template and finds it by its unique code. It then sets the given models in
    /// order 1, 2, ..., none of them mandatory. With no ids the template has no checks.
    /// </summary>
    private async Task<Guid> CreaTemplateAsync(params Guid[] idsModelli)
    {
        var codice = NuovoCodice("T");
        Assert.Empty(await ambiente.EseguiAsync<ITemplateMasterCheckCommandService>(s => s.CreaTemplateMasterCheckAsync(new CreaTemplateMasterCheckCommand(true, codice, "Template " + codice))));
        var idTemplate = Assert.Single(await ListaTemplateAsync(codice)).Id;
        if (idsModelli.Length > 0)
            Assert.Empty(await ambiente.EseguiAsync<ITemplateMasterCheckCommandService>(s => s.ImpostaModelliControlliUtilizzatiAsync(
                new ImpostaModelliControlliUtilizzatiTemplateMasterCheckCommand(idTemplate,
                    idsModelli.Select((id, i) => new ImpostaModelloControlloUtilizzatoTemplateMasterCheckCommand(id, i + 1, false)).ToList()))));
        return idTemplate;
    }

    /// <summary>
    /// perCentro sends the current centre code; otherwise null is sent, which gives the general
    /// list.
    /// </summary>
    private async Task<ListaModelliControlliQueryModel[]> ListaModelliAsync(string testo, bool perCentro) =>
        (await ambiente.EseguiAsync<IModelloControlloQueryService, ListaModelliControlliQueryModel[]>(async s => (await s.ListaModelliControlliAsync(
            new ListaModelliControlliQueryParameters { SearchText = testo, CodiceCentro = perCentro ? ambiente.Utente.CodiceCentro : null })).Items.ToArray())).Risultato;

    private Task<ModelloControlloMasterCheck> ModelloAsync(Guid id) =>
        ambiente.LeggiAsync(async sp => (await sp.GetRequiredService<IModelloControlloMasterCheckRepository>().FindAsync(Identity.From(id))).ForceGetValue());

    private async Task<ListaTemplateMasterCheckQueryModel[]> ListaTemplateAsync(string testo, bool perCentro = true) =>
        (await ambiente.EseguiAsync<ITemplateMasterCheckQueryService, ListaTemplateMasterCheckQueryModel[]>(async s => (await s.ListaTemplateMasterCheckAsync(
            new ListaTemplateMasterCheckQueryParameters { SearchText = testo, CodiceCentro = perCentro ? ambiente.Utente.CodiceCentro : null })).Items.ToArray())).Risultato;

    private async Task<Maybe<TemplateMasterCheckQueryModel>> DettaglioTemplateAsync(Guid id) =>
        (await ambiente.EseguiAsync<ITemplateMasterCheckQueryService, Maybe<TemplateMasterCheckQueryModel>>(s => s.TemplateMasterCheck(id))).Risultato;

    private Task<Esito<Dictionary<Guid, string>>> DropDownAsync() =>
        ambiente.EseguiAsync<ITemplateMasterCheckQueryService, Dictionary<Guid, string>>(s => s.DropDownTemplateMasterCheckAsync());

    /// <summary>The template becomes the default of the current centre: new work orders take it.</summary>
    private async Task UsaTemplateComePredefinitoAsync(Guid idTemplate)
    {
        // The configuration edit needs the centre configuration's id, which is read through the
        // centre and configuration repositories.
        var idConfigurazione = await ambiente.LeggiAsync(async sp =>
        {
            var centro = (await sp.GetRequiredService<ICentroRepository>().FindByCodiceCentroAsync(CodiceCentro.Parse(ambiente.Utente.CodiceCentro!))).ForceGetValue();
            return (await sp.GetRequiredService<IConfigurazioneCentroRepository>().ConfigurazioneCentroAsync(centro)).ForceGetValue().Id.Value;
        });
        Assert.Empty(await ambiente.EseguiAsync<IConfigurazioneCentroCommandService>(s => s.ModificaConfigurazioneAsync(new ModificaConfigurazioneCentroCommand(
            idConfigurazione, idTemplate, 14, 14, false, false, false, false, false, false, false, false, false, false, false, false, []))));
    }

    /// <summary>
    /// A centre whose default template holds one check model per name, a customer with a vehicle, a work order
    /// with one job moved to "to do": its master check is created from the template.
    /// </summary>
    private Task<MasterCheckDiProva> PreparaMasterCheckAsync(params string[] nomiModelli) => PreparaMasterCheckAsync(false, nomiModelli);

    /// <summary>With the system check models for tyres, brakes and lamps too, after those of the centre.</summary>
    private async Task<MasterCheckDiProva> PreparaMasterCheckAsync(bool conModelliDiSistema, params string[] nomiModelli)
    {
        // Each call creates a new current centre, so every test works in a centre of its own.
        await ambiente.CreaCentroAsync();
        var idsModelli = new List<Guid>();
        foreach (var nome in nomiModelli)
            idsModelli.Add(await CreaModelloAsync(nome));
        // System models are looked up by code and appended after the centre's models, so they take
        // the last orders in the template.
        var idsDiSistema = conModelliDiSistema
            ? await ambiente.LeggiAsync(async sp =>
            {
                var repository = sp.GetRequiredService<IModelloControlloMasterCheckRepository>();
                return new[] { (await repository.FindByCodice("PNEUMATICI")).Id.Value, (await repository.FindByCodice("FRENI")).Id.Value, (await repository.FindByCodice("LAMPADE")).Id.Value };
            })
            : [];
        await UsaTemplateComePredefinitoAsync(await CreaTemplateAsync([.. idsModelli, .. idsDiSistema]));

        // The plate is NuovoCodice("AB") cut to 7 characters: AB plus 5 upper-case hex digits.
        var veicolo = await ambiente.EseguiAsync<IClienteVeicoloCommandService, Guid>(s => s.CreaClienteVeicoloB2CAsync(new CreaClienteVeicoloB2CCommand(
            "Mario", "Rossi", "3331234567", "mario.rossi@posta.it", NuovoCodice("AB")[..7], "A", null, "Fiat", "Panda", 50000, null, null, null)));
        Assert.Empty(veicolo.Messaggi);
        var scheda = await ambiente.EseguiAsync<ISchedaDiLavoroCommandService, Guid>(s => s.CreaSchedaDiLavoroAsync(new CreaSchedaDiLavoroDaVeicoloCommand { IdVeicolo = veicolo.Risultato }));
        Assert.Empty(scheda.Messaggi);
        Assert.Empty(await ambiente.EseguiAsync<ISchedaDiLavoroCommandService>(s => s.AggiungiLavori(new AggiungiLavoriSchedaDiLavoroCommand(scheda.Risultato,
            [new CreaLavoroCommand { Descrizione = "Tagliando", Categoria = "A", Quantita = 1 }]))));
        // Right after this move the master check is looked up by work order id, and ForceGetValue
        // fails if it is missing.
        Assert.Empty(await ambiente.EseguiAsync<ISchedaDiLavoroCommandService>(s => s.SpostaSchedDiLavoroInVeicoliDaFareAsync(new SpostaSchedaDiLavoroInVeicoliDaFareCommand { Id = scheda.Risultato })));

        var mc = await ambiente.LeggiAsync(async sp => (await sp.GetRequiredService<IMasterCheckRepository>().FindByIdSchedaDiLavoroAsync(Identity.From(scheda.Risultato))).ForceGetValue());
        // Check item ids follow the order of nomiModelli, so IdControlli[0] belongs to the first
        // name. System models are not included.
        var idsControlli = idsModelli.Select(id => mc.Controlli.Single(c => c.IdModelloControlloMasterCheck.Value == id).Id.Value).ToArray();
        return new MasterCheckDiProva(veicolo.Risultato, scheda.Risultato, mc.Id.Value, idsControlli);
    }

    /// <summary>
    /// A master check holding two check models of the centre and the system ones for tyres, brakes and lamps,
    /// with its mileage validated, then validated with one negative check, tyres in use and removed, a front
    /// disc and a rear drum brake and three failed lamps.
    /// </summary>
    private async Task<MasterCheckDiProva> PreparaMasterCheckValidatoAsync()
    {
        var p = await PreparaMasterCheckAsync(conModelliDiSistema: true, "Livello olio", "Tergicristalli");
        Assert.Empty(await ambiente.EseguiAsync<IMasterCheckCommandService>(s => s.ValidaChilometriMasterCheckAsync(
            new ValidaChilometriMasterCheckCommand { IdMasterCheck = p.IdMasterCheck, Chilometri = 61000, NumeroChiave = "K12" })));
        Assert.Empty(await ambiente.EseguiAsync<IMasterCheckCommandService>(s => s.ValidaMasterCheckAsync(new ModificaMasterCheckCommand
        {
            Id = p.IdMasterCheck, Validato = true, HaErrori = true,
            Controlli = [Negativo(p.IdControlli[0], "Basso"), new ModificaControlloMasterCheckCommand { Id = p.IdControlli[1], TipoEsito = "P" }],
            PneumaticiInUso = [Pneumatico(PosizionePneumatico.AnterioreSinistro, "N"), Pneumatico(PosizionePneumatico.AnterioreDestro, "P")],
            PneumaticiSmontati = [Pneumatico(PosizionePneumatico.PosterioreSinistro, "P", destinazione: "D")],
            Freni =
            [
                new ModificaControlloFrenoCommand
                {
                    Posizione = PosizionePneumatico.AnterioreSinistro, Tipo = TipologiaFreno.Disco, EsitoControlloDiscoFreno = Negativo(Guid.Empty, "Usurato"),
                    EsitoControlloPastigliaFreno = new ModificaControlloPastigliaFrenoCommand { TipoEsito = "P", Valore = 6 }
                },
                new ModificaControlloFrenoCommand { Posizione = PosizionePneumatico.PosterioreSinistro, Tipo = TipologiaFreno.Tamburo }
            ],
            // The side lamp under the name the screen shows it by.
            Lampade = [Lampada(PosizioneLampada.AnterioreSinistro, "N"), Lampada(PosizioneLampada.LateraleDestro, "N"), Lampada(PosizioneLampada.Centrale, "N")]
        })));
        return p;
    }

    /// <summary>
    /// Runs a read through IMasterCheckQuery resolved from the environment's provider.
    /// </summary>
    private Task<T> QueryAsync<T>(Func<IMasterCheckQuery, Task<T>> lettura) =>
        ambiente.LeggiAsync(sp => lettura(sp.GetRequiredService<IMasterCheckQuery>()));

    /// <summary>
    /// Keeps only non-empty tyre ids, sorted, so sections compare as sets with the work order's
    /// tyres.
    /// </summary>
    private static IEnumerable<Guid> IdsPneumatici(ControlloMasterCheckQueryModel sezione) =>
        sezione.Pneumatici.Select(x => x.IdPneumatico).Where(x => x != Guid.Empty).Order();

    /// <summary>
    /// Single throws unless exactly one brake has that position, so a missing or duplicated brake
    /// fails the test.
    /// </summary>
    private static EsitoControlloMasterCheckQueryModel EsitoFreno(ControlloMasterCheckQueryModel sezione, PosizionePneumatico posizione, string codice) =>
        sezione.Freni.Single(f => f.Posizione == posizione).GetControllo(codice).Esito;

    private async Task EseguiSqlAsync(string sql, Guid id)
    {
        await using var connessione = new NpgsqlConnection(ambiente.Configurazione["ConnectionStrings:CentroServizi"]);
        await connessione.OpenAsync();
        await using var comando = new NpgsqlCommand(sql, connessione);
        comando.Parameters.AddWithValue("id", id);
        Assert.Equal(1, await comando.ExecuteNonQueryAsync());
    }

    /// <summary>
    /// Loads the aggregate through its repository. ForceGetValue fails the test when no master
    /// check has that id.
    /// </summary>
    private Task<MasterCheck> LeggiMasterCheckAsync(Guid id) =>
        ambiente.LeggiAsync(async sp => (await sp.GetRequiredService<IMasterCheckRepository>().FindAsync(Identity.From(id))).ForceGetValue());

    private Task<SchedaDiLavoro> LeggiSchedaAsync(Guid id) =>
        ambiente.LeggiAsync(async sp => (await sp.GetRequiredService<ISchedaDiLavoroRepository>().FindAsync(Identity.From(id))).ForceGetValue());
}

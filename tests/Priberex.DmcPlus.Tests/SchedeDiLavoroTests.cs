/*
 * Runs the work-order command and query services end to end against the PostgreSQL store of the
 * shared AmbienteDiProva fixture. Every test first creates a centre, plain or light, usually
 * through SchedaAsync, then drives the card with EseguiAsync. EseguiAsync returns validation
 * messages together with a result, and the outcome is checked through the query services or by
 * loading the aggregate with a repository inside LeggiAsync. An empty message list is the success
 * signal throughout, and refusal cases assert that it is not empty. The CRM and ERP flags and the
 * centre code on ambiente.Utente decide which caller a command runs as. Workflow tests keep the
 * order jobs, to do, jobs done, in progress, complete, because a card without jobs refuses every
 * move.
 */
using Microsoft.Extensions.DependencyInjection;
using NodaTime;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.Application.Services.CommandServices;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.Application.Services.QueryServices;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Microsoft.EntityFrameworkCore;
using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
using Xunit;
using Appuntamento = Priberex.DmcPlus.CentroServizi.Contracts.QueryModels.Appuntamento;

namespace Priberex.DmcPlus.Tests;

/// <summary>Work orders through their jobs: sync from CRM/ERP, opening, appointment, workflow, bin, boards and archive.</summary>
[Collection(CollezioneDatabase.Nome)]
public class SchedeDiLavoroTests
{
    /// <summary>
    /// Fixture injected by xUnit through the database collection. It supplies the scoped service
    /// calls, the current user and centre creation, and it is shared by every test in the
    /// collection.
    /// </summary>
    private readonly AmbienteDiProva ambiente;

    /// <summary>
    /// xUnit resolves the AmbienteDiProva argument from the collection fixture, so state set on it,
    /// such as the Utente flags, stays on the same object across these tests.
    /// </summary>
    public SchedeDiLavoroTests(AmbienteDiProva ambiente) => this.ambiente = ambiente;

    // ---- helpers ----

    private async Task<(Guid IdVeicolo, Guid IdCliente)> CreaClienteVeicoloAsync(string cognome = "Rossi")
    {
        // Builds a plate from a number between 100 and 998, for example "AB417CD", so repeated
        // calls within the shared database do not all register the same plate.
        var targa = "AB" + Random.Shared.Next(100, 999) + "CD";
        // Creates a private customer and vehicle in one command. The result is the new vehicle id,
        // and the mileage given here (10000) is what later km tests compare against.
        var esito = await ambiente.EseguiAsync<IClienteVeicoloCommandService, Guid>(s => s.CreaClienteVeicoloB2CAsync(new CreaClienteVeicoloB2CCommand(
            "Mario", cognome, "3331234567", "mario@example.it", targa, "A", null, "Fiat", "Panda", 10000, null, null, null)));
        // An empty message list means the command succeeded, so Risultato holds a real vehicle id
        // and not a default.
        Assert.Empty(esito.Messaggi);
        // The command returns only the vehicle id, so the owning customer's id is read back from
        // the vehicle aggregate in its own scope.
        var idCliente = await ambiente.LeggiAsync(async sp =>
            (await sp.GetRequiredService<IVeicoloRepository>().FindAsync(Identity.From(esito.Risultato))).ForceGetValue().IdCliente.Value);
        return (esito.Risultato, idCliente);
    }

    private async Task<Guid> ApriSchedaDaVeicoloAsync(Guid idVeicolo)
    {
        // Opens a card starting from the vehicle, which is the path that also attaches the
        // vehicle's customer to the card.
        var esito = await ambiente.EseguiAsync<ISchedaDiLavoroCommandService, Guid>(s =>
            s.CreaSchedaDiLavoroAsync(new CreaSchedaDiLavoroDaVeicoloCommand { IdVeicolo = idVeicolo }));
        Assert.Empty(esito.Messaggi);
        return esito.Risultato;
    }

    /// <summary>A centre, a customer with a vehicle and a work order opened from the vehicle.</summary>
    private async Task<(CentroDiProva Centro, Guid IdScheda, Guid IdCliente, Guid IdVeicolo)> SchedaAsync(bool light = false)
    {
        // The light flag creates a centre in the reduced version, whose cards skip the master
        // check and use the light appointment and termination commands.
        var centro = await ambiente.CreaCentroAsync(light);
        var (idVeicolo, idCliente) = await CreaClienteVeicoloAsync();
        // The centre is created before the customer and vehicle, so both, and the card opened from
        // the vehicle, belong to this fresh centre.
        return (centro, await ApriSchedaDaVeicoloAsync(idVeicolo), idCliente, idVeicolo);
    }

    /// <summary>
    /// Loads the domain aggregate directly through the repository. The test then sees persisted
    /// state such as Stato, Lavori and the template id, which the query models do not all expose.
    /// It expects the card to exist.
    /// </summary>
    private Task<SchedaDiLavoro> LeggiSchedaAsync(Guid id) => ambiente.LeggiAsync(async sp =>
        (await sp.GetRequiredService<ISchedaDiLavoroRepository>().FindAsync(Identity.From(id))).ForceGetValue());

    /// <summary>
    /// Overload of SchedaAsync with a different signature: it runs one call on the card command
    /// service and returns only its validation messages, for commands whose result is not needed.
    /// </summary>
    private Task<IReadOnlyList<DddInfrastructure.Validation.Message>> SchedaAsync(Func<ISchedaDiLavoroCommandService, Task> chiamata)
        => ambiente.EseguiAsync(chiamata);

    /// <summary>
    /// Adds one job (1 × 100) to the card. A card needs at least one job before it may move to "to
    /// do", as the test without jobs shows.
    /// </summary>
    private async Task AggiungiLavoroAsync(Guid idScheda)
        => Assert.Empty(await SchedaAsync(s => s.AggiungiLavori(new AggiungiLavoriSchedaDiLavoroCommand(idScheda,
            new[] { new CreaLavoroCommand { Descrizione = "Tagliando", Categoria = "SMR", PrezzoUnitario = 100m, Quantita = 1m } }))));

    /// <summary>Prepares a work order "in progress" with every job done, as the master check would leave it.</summary>
    private async Task PortaInSvolgimentoConLavoriEseguitiAsync(Guid idScheda)
    {
        // A job is added first because moving to "to do" is refused on a card without jobs.
        await AggiungiLavoroAsync(idScheda);
        Assert.Empty(await SchedaAsync(s => s.SpostaSchedDiLavoroInVeicoliDaFareAsync(new SpostaSchedaDiLavoroInVeicoliDaFareCommand { Id = idScheda })));
        // The job ids are read back from the stored card, because AggiungiLavori reports only
        // messages and the ids are needed to mark each job as done.
        var ids = (await LeggiSchedaAsync(idScheda)).Lavori.Select(l => l.Id.Value).ToList();
        Assert.Empty(await SchedaAsync(s => s.ModificaEseguitoLavori(new ModificaEseguitoLavoroCommand { IdSchedaDiLavoro = idScheda, Ids = ids, Eseguito = true })));
        // The move to "in progress" is made on the aggregate itself and saved through the
        // repository rather than through a command service. LeggiAsync needs a value, hence the
        // returned true.
        await ambiente.LeggiAsync(async sp =>
        {
            var repository = sp.GetRequiredService<ISchedaDiLavoroRepository>();
            var scheda = (await repository.FindAsync(Identity.From(idScheda))).ForceGetValue();
            scheda.SpostaInVeicoliInSvolgimento();
            await repository.SaveAsync(scheda);
            return true;
        });
    }

    /// <summary>A light work order goes to "to do" with no checks and from there straight to finished.</summary>
    private async Task TerminaLightAsync(Guid idScheda)
    {
        // A light card reaches "to do" here without any job being added, unlike the full path.
        Assert.Empty(await SchedaAsync(s => s.SpostaSchedDiLavoroInVeicoliDaFareAsync(new SpostaSchedaDiLavoroInVeicoliDaFareCommand { Id = idScheda })));
        // The light variant of the finish command goes straight to Terminata, without the
        // completion step and the delivery state of the full workflow.
        Assert.Empty(await SchedaAsync(s => s.SpostaSchedDiLavoroInVeicoliTerminatiLightAsync(new SpostaSchedaDiLavoroInVeicoliTerminatiCommand { Id = idScheda })));
    }

    // ---- sync from CRM/ERP ----

    [Fact]
    public async Task Crm_crea_e_poi_aggiorna_la_scheda_e_la_rilegge()
    {
        // The customer and vehicle are created through the normal commands before the CRM flag is
        // set, so only the sync call runs as the CRM caller.
        var centro = await ambiente.CreaCentroAsync();
        var (idVeicolo, idCliente) = await CreaClienteVeicoloAsync();
        ambiente.Utente.IsCrm = true;
        // Customer and vehicle are referenced by their internal ids, while the card itself is
        // identified by CRM id and version. That pair is what the second and third calls reuse.
        var command = new CreaModificaSchedaLavoroCommand
        {
            CodiceCentro = centro.CodiceCentro,
            Identificativo = new Identificativo { CrmId = "CRM-1", CrmVersion = "1" },
            Cliente = new Identificativo { DmcId = idCliente.ToString() },
            Veicolo = new Identificativo { DmcId = idVeicolo.ToString() },
            NoteCliente = "Rumore ai freni",
            Km = 12000,
            Appuntamento = new Appuntamento { DataAppuntamento = new DateTime(2030, 5, 6, 9, 30, 0) }
        };

        // The first call with an unknown CRM id creates the card and reports Creazione.
        var creata = await ambiente.EseguiAsync<ISchedaDiLavoroCommandService, RisultatoOperazione>(s => s.CreaAggiornaSchedaLavoroAsync(command));
        Assert.Empty(creata.Messaggi);
        Assert.Equal(OperazioneEffettuata.Creazione, creata.Risultato.OperazioneEffettuata);

        // The same command object is sent again with the same CrmVersion "1", so it matches the
        // stored card and is applied as an update.
        command.NoteInterne = "Cliente abituale";
        var aggiornata = await ambiente.EseguiAsync<ISchedaDiLavoroCommandService, RisultatoOperazione>(s => s.CreaAggiornaSchedaLavoroAsync(command));
        Assert.Empty(aggiornata.Messaggi);
        Assert.Equal(OperazioneEffettuata.Aggiornamento, aggiornata.Risultato.OperazioneEffettuata);

        // A version other than the stored one leaves the card as it is.
        command.Identificativo.CrmVersion = "0";
        // This note must not be stored. The read at the end still finds "Cliente abituale", which
        // proves the failed version check wrote nothing.
        command.NoteInterne = "Non salvata";
        var superata = await ambiente.EseguiAsync<ISchedaDiLavoroCommandService, RisultatoOperazione>(s => s.CreaAggiornaSchedaLavoroAsync(command));
        Assert.Equal(OperazioneEffettuata.ControlloVersioneFallito, superata.Risultato.OperazioneEffettuata);

        // The sync result carries the card's internal id as a string in Identificativo.DmcId, so
        // it is parsed back into a Guid for the query.
        var idScheda = Guid.Parse(creata.Risultato.Identificativo.DmcId);
        // False here asks for cards that are not cancelled, which is the normal read used
        // elsewhere in these tests.
        var dati = (await ambiente.EseguiAsync<ISchedaDiLavoroQueryService, Maybe<SchedaLavoroDmcQueryModel>>(s => s.DatiSchedaLavoro(idScheda, false))).Risultato.ForceGetValue();
        Assert.Equal("CRM-1", dati.Identificativo.CrmId);
        Assert.Equal("Rumore ai freni", dati.NoteCliente);
        Assert.Equal("Cliente abituale", dati.NoteInterne);
        Assert.Equal(12000, dati.Km);
        // A one-second tolerance absorbs sub-second differences in the appointment date after it
        // has been stored and read back.
        Assert.Equal(new DateTime(2030, 5, 6, 9, 30, 0), dati.Appuntamento!.DataAppuntamento, TimeSpan.FromSeconds(1));
        Assert.Equal(idVeicolo.ToString(), dati.Veicolo!.Identificativo.DmcId);
    }

    [Fact]
    public async Task Sync_con_centro_o_cliente_sconosciuto_da_messaggi_e_nessuna_scheda()
    {
        var centro = await ambiente.CreaCentroAsync();
        // Every command below runs as the CRM caller, and each one is expected to answer with
        // messages instead of creating or deleting a card.
        ambiente.Utente.IsCrm = true;

        // "ZZNOPE" is a centre code that was never created, so the command is refused even though
        // the CRM ids look valid.
        var centroSconosciuto = await ambiente.EseguiAsync<ISchedaDiLavoroCommandService, RisultatoOperazione>(s => s.CreaAggiornaSchedaLavoroAsync(
            new CreaModificaSchedaLavoroCommand { CodiceCentro = "ZZNOPE", Identificativo = new Identificativo { CrmId = "X" }, Cliente = new Identificativo { CrmId = "X" } }));
        Assert.NotEmpty(centroSconosciuto.Messaggi);

        // The centre exists this time, but the customer CRM id "NESSUNO" matches no customer.
        var clienteSconosciuto = await ambiente.EseguiAsync<ISchedaDiLavoroCommandService, RisultatoOperazione>(s => s.CreaAggiornaSchedaLavoroAsync(
            new CreaModificaSchedaLavoroCommand { CodiceCentro = centro.CodiceCentro, Identificativo = new Identificativo { CrmId = "X" }, Cliente = new Identificativo { CrmId = "NESSUNO" } }));
        Assert.NotEmpty(clienteSconosciuto.Messaggi);

        // Deleting by a CRM id that no card carries is also reported as messages and not treated
        // as a no-op success.
        var cancellaSconosciuta = await ambiente.EseguiAsync<ISchedaDiLavoroCommandService, RisultatoOperazione>(s => s.CancellaSchedaLavoroAsync(
            new EliminaSchedaDiLavoroCommand(new Identificativo { CrmId = "NESSUNA" }, centro.CodiceCentro)));
        Assert.NotEmpty(cancellaSconosciuta.Messaggi);
    }

    [Fact]
    public async Task Erp_aggiorna_i_lavori_pneumatici_che_si_rileggono_a_scheda_chiusa()
    {
        // The centre is light because TerminaLightAsync is used later to finish the card without a
        // master check. The card is opened by internal id, so the ERP call targets it through
        // Identificativo(idScheda).
        var (centro, idScheda, idCliente, _) = await SchedaAsync(light: true);
        // The tyre-jobs update runs as the ERP caller.
        ambiente.Utente.IsErp = true;

        // The card already exists, so the ERP call reports Aggiornamento even though it adds one
        // job (4 × 20) and one tyre in use.
        var esito = await ambiente.EseguiAsync<ISchedaDiLavoroCommandService, RisultatoOperazione>(s => s.CreaAggiornaLavoriPneumaticiSchedaLavoroAsync(new CreaModificaLavoriPneumaticiCommand
        {
            CodiceCentro = centro.CodiceCentro,
            Identificativo = new Identificativo(idScheda),
            Lavori = new[] { new Lavoro { Categoria = "P", Descrizione = "Montaggio pneumatici", Quantita = 4, ImportoUnitario = 20m, NumeroRigaErp = 1 } },
            PneumaticiInUso = new[] { new PneumaticoInUso { Marca = "Pirelli", Posizione = "AD", Larghezza = 205, Rapporto = 55, Diametro = 16, MmCentro = 6 } }
        }));
        Assert.Empty(esito.Messaggi);
        Assert.Equal(OperazioneEffettuata.Aggiornamento, esito.Risultato.OperazioneEffettuata);
        // Tyre data is served only once the card is in delivery or finished.
        var aperta = await ambiente.EseguiAsync<ISchedaDiLavoroQueryService, Maybe<LavoriPneumaticiDmcQueryModel>>(s => s.DatiSchedaLavoroLavoriPneumatici(idScheda));
        // While the card is still open the tyre query answers with messages, so Risultato is not
        // read here.
        Assert.NotEmpty(aperta.Messaggi);

        // Moves the card through "to do" to finished, which is the state the tyre read needs.
        await TerminaLightAsync(idScheda);

        // After termination the same query returns the job and tyre written by the ERP call; each
        // list must have exactly one element.
        var dati = (await ambiente.EseguiAsync<ISchedaDiLavoroQueryService, Maybe<LavoriPneumaticiDmcQueryModel>>(s => s.DatiSchedaLavoroLavoriPneumatici(idScheda))).Risultato.ForceGetValue();
        Assert.Equal("Montaggio pneumatici", Assert.Single(dati.Lavori).Descrizione);
        Assert.Equal("Pirelli", Assert.Single(dati.PneumaticiInUso).Marca);

        // A finished card refuses further changes from the API.
        Assert.NotEmpty((await ambiente.EseguiAsync<ISchedaDiLavoroCommandService, RisultatoOperazione>(s => s.CreaAggiornaLavoriPneumaticiSchedaLavoroAsync(
            new CreaModificaLavoriPneumaticiCommand { CodiceCentro = centro.CodiceCentro, Identificativo = new Identificativo(idScheda) }))).Messaggi);
        // The general CRM update is refused on the finished card too. It is called with the card's
        // internal id and its existing customer.
        Assert.NotEmpty((await ambiente.EseguiAsync<ISchedaDiLavoroCommandService, RisultatoOperazione>(s => s.CreaAggiornaSchedaLavoroAsync(new CreaModificaSchedaLavoroCommand
        {
            CodiceCentro = centro.CodiceCentro, Identificativo = new Identificativo(idScheda), Cliente = new Identificativo(idCliente), NoteCliente = "Tardi"
        }))).Messaggi);
    }

    [Fact]
    public async Task Cancellata_dall_api_la_scheda_si_legge_solo_chiedendo_le_cancellate()
    {
        // A plain card opened from a vehicle; the CRM delete below addresses it by internal id.
        var (centro, idScheda, _, _) = await SchedaAsync();
        ambiente.Utente.IsCrm = true;

        // A delete from the API marks the card as cancelled instead of removing it, as the two
        // reads after it show.
        var esito = await ambiente.EseguiAsync<ISchedaDiLavoroCommandService, RisultatoOperazione>(s => s.CancellaSchedaLavoroAsync(
            new EliminaSchedaDiLavoroCommand(new Identificativo(idScheda), centro.CodiceCentro)));
        Assert.Empty(esito.Messaggi);
        Assert.Equal(OperazioneEffettuata.Cancellazione, esito.Risultato.OperazioneEffettuata);

        // The normal read (false) treats the cancelled card as absent and returns Nothing.
        Assert.True((await ambiente.EseguiAsync<ISchedaDiLavoroQueryService, Maybe<SchedaLavoroDmcQueryModel>>(s => s.DatiSchedaLavoro(idScheda, false))).Risultato.IsNothing);
        // Asking for cancelled cards too (true) returns the card with its Cancellata flag set.
        Assert.True((await ambiente.EseguiAsync<ISchedaDiLavoroQueryService, Maybe<SchedaLavoroDmcQueryModel>>(s => s.DatiSchedaLavoro(idScheda, true))).Risultato.ForceGetValue().Cancellata);
    }

    // ---- opening, customer and vehicle ----

    [Fact]
    public async Task Scheda_aperta_dal_cliente_ha_il_cliente_e_nessun_veicolo()
    {
        // Only a centre and a customer are needed, because this card is opened from the customer
        // and not from a vehicle.
        await ambiente.CreaCentroAsync();
        var (_, idCliente) = await CreaClienteVeicoloAsync("Bianchi");

        // Opening from the customer alone binds the customer but no vehicle, and the card starts
        // in Inserita.
        var esito = await ambiente.EseguiAsync<ISchedaDiLavoroCommandService, Guid>(s => s.CreaSchedaDiLavoroAsync(new CreaSchedaDiLavoroDaClienteCommand { IdCliente = idCliente }));
        Assert.Empty(esito.Messaggi);

        // The B2C customer read for the card returns the customer created with surname "Bianchi".
        var cliente = await ambiente.EseguiAsync<ISchedaDiLavoroQueryService, Maybe<DettaglioClienteB2C>>(s => s.ClienteB2CSchedaDiLavoroAsync(esito.Risultato));
        Assert.Equal("Bianchi", cliente.Risultato.ForceGetValue().Cognome);
        // With no vehicle on the card, the vehicle detail query returns Nothing rather than
        // messages.
        Assert.True((await ambiente.EseguiAsync<ISchedaDiLavoroQueryService, Maybe<DettaglioVeicolo>>(s => s.DettaglioVeicoloAsync(esito.Risultato))).Risultato.IsNothing);
        Assert.Equal(StatoSchedaDiLavoro.Inserita, (await LeggiSchedaAsync(esito.Risultato)).Stato);
    }

    [Fact]
    public async Task Scheda_aperta_dal_veicolo_ha_veicolo_e_cliente_del_veicolo()
    {
        var (_, idScheda, idCliente, idVeicolo) = await SchedaAsync();

        // The vehicle detail is read through the card, so its Id must be the vehicle the card was
        // opened from.
        var veicolo = await ambiente.EseguiAsync<ISchedaDiLavoroQueryService, Maybe<DettaglioVeicolo>>(s => s.DettaglioVeicoloAsync(idScheda));
        Assert.Empty(veicolo.Messaggi);
        Assert.Equal(idVeicolo, veicolo.Risultato.ForceGetValue().Id);
        // The combined customer-and-vehicle read resolves the customer through the vehicle. The
        // surname is the helper's default "Rossi".
        var clienteVeicolo = await ambiente.EseguiAsync<ISchedaDiLavoroQueryService, Maybe<DettaglioClienteVeicoloB2C>>(s => s.ClienteVeicoloB2CSchedaDiLavoroAsync(idScheda));
        Assert.Empty(clienteVeicolo.Messaggi);
        Assert.Equal("Rossi", clienteVeicolo.Risultato.ForceGetValue().Cognome);
        Assert.Equal(idCliente, (await LeggiSchedaAsync(idScheda)).IdCliente.Value);
    }

    [Fact]
    public async Task Scheda_di_un_cliente_azienda_si_legge_con_le_letture_b2b()
    {
        await ambiente.CreaCentroAsync();
        // Creates a business customer with its vehicle in one command. Only the vehicle id comes
        // back, and the card is then opened from that vehicle.
        var idVeicolo = (await ambiente.EseguiAsync<IClienteVeicoloCommandService, Guid>(s => s.CreaClienteVeicoloB2BAsync(new CreaClienteVeicoloB2BCommand(
            "Trasporti Srl", "01234567890", "3331234567", "info@trasporti.it", "FG" + Random.Shared.Next(100, 999) + "HK", "A", null, "Iveco", "Daily",
            50000, null, null, null, "Luca", "Neri", "luca@trasporti.it", "021234567")))).Risultato;
        var idScheda = await ApriSchedaDaVeicoloAsync(idVeicolo);

        // A card whose customer is a company is read with the B2B queries, which expose
        // RagioneSociale instead of a surname.
        var cliente = await ambiente.EseguiAsync<ISchedaDiLavoroQueryService, Maybe<DettaglioClienteB2B>>(s => s.ClienteB2BSchedaDiLavoroAsync(idScheda));
        Assert.Equal("Trasporti Srl", cliente.Risultato.ForceGetValue().RagioneSociale);
        var clienteVeicolo = await ambiente.EseguiAsync<ISchedaDiLavoroQueryService, Maybe<DettaglioClienteVeicoloB2B>>(s => s.ClienteVeicoloB2BSchedaDiLavoroAsync(idScheda));
        Assert.Empty(clienteVeicolo.Messaggi);
        Assert.Equal(idVeicolo, clienteVeicolo.Risultato.ForceGetValue().IdVeicolo);
    }

    [Fact]
    public async Task Aprire_una_scheda_con_cliente_o_veicolo_sconosciuto_da_un_messaggio()
    {
        await ambiente.CreaCentroAsync();

        // A random Guid matches no customer, so opening the card from it is refused.
        Assert.NotEmpty((await ambiente.EseguiAsync<ISchedaDiLavoroCommandService, Guid>(s => s.CreaSchedaDiLavoroAsync(new CreaSchedaDiLavoroDaClienteCommand { IdCliente = Guid.NewGuid() }))).Messaggi);
        // The same applies to a random vehicle id.
        Assert.NotEmpty((await ambiente.EseguiAsync<ISchedaDiLavoroCommandService, Guid>(s => s.CreaSchedaDiLavoroAsync(new CreaSchedaDiLavoroDaVeicoloCommand { IdVeicolo = Guid.NewGuid() }))).Messaggi);

        // Points the current user at a centre code that does not exist, so opening a card is
        // refused. The vehicle id here is also random, so both conditions fail together.
        ambiente.Utente.CodiceCentro = "NESSUNO";
        Assert.NotEmpty((await ambiente.EseguiAsync<ISchedaDiLavoroCommandService, Guid>(s => s.CreaSchedaDiLavoroAsync(new CreaSchedaDiLavoroDaVeicoloCommand { IdVeicolo = Guid.NewGuid() }))).Messaggi);
    }

    [Fact]
    public async Task Cambiare_cliente_sposta_la_scheda_sul_nuovo_cliente()
    {
        // The first card's own customer is not needed; a second customer-and-vehicle pair supplies
        // the new customer.
        var (_, idScheda, _, _) = await SchedaAsync();
        var (_, altroCliente) = await CreaClienteVeicoloAsync("Verdi");

        // Changing only the customer leaves the vehicle field as it was. The test checks only that
        // IdCliente now points to "Verdi".
        Assert.Empty(await SchedaAsync(s => s.CambiaClienteSchedaDiLavoroAsync(new CambiaClienteSchedaDiLavoroCommand { Id = idScheda, IdCliente = altroCliente })));

        Assert.Equal(altroCliente, (await LeggiSchedaAsync(idScheda)).IdCliente.Value);
    }

    [Fact]
    public async Task Cambiare_veicolo_porta_anche_il_suo_cliente()
    {
        // A second pair is created so there is a vehicle that belongs to a different customer.
        var (_, idScheda, _, _) = await SchedaAsync();
        var (altroVeicolo, altroCliente) = await CreaClienteVeicoloAsync("Verdi");

        // Changing the vehicle also replaces the card's customer with the owner of the new
        // vehicle, as both assertions check.
        Assert.Empty(await SchedaAsync(s => s.CambiaVeicoloSchedaDiLavoroAsync(new CambiaVeicoloSchedaDiLavoroCommand { Id = idScheda, IdVeicolo = altroVeicolo })));

        var scheda = await LeggiSchedaAsync(idScheda);
        Assert.Equal(altroVeicolo, scheda.IdVeicolo.ForceGetValue().Value);
        Assert.Equal(altroCliente, scheda.IdCliente.Value);
    }

    [Fact]
    public async Task Modificare_il_veicolo_dalla_scheda_aggiorna_i_km_della_scheda()
    {
        var (_, idScheda, idCliente, idVeicolo) = await SchedaAsync();
        // Reads the current plate so the modification keeps it unchanged and changes only model
        // and mileage.
        var targa = (await ambiente.LeggiAsync(async sp => (await sp.GetRequiredService<IVeicoloRepository>().FindAsync(Identity.From(idVeicolo))).ForceGetValue())).Targa.Valore;

        // The vehicle is modified through the card command service, which takes the card id as a
        // second argument. The mileage goes from the 10000 given at creation to 25000.
        var esito = await ambiente.EseguiAsync<ISchedaDiLavoroCommandService, RisultatoModificaVeicolo>(s => s.ModificaVeicoloSchedaDiLavoroAsync(
            new ModificaVeicoloCommand { Id = idVeicolo, IdCliente = idCliente, Targa = targa, Tipo = "A", Marca = "Fiat", Modello = "Punto", KilometriAttuali = 25000, BulloneAntifurto = "-", ConsumoPneumaticiFreni = 2 }, idScheda));
        Assert.Empty(esito.Messaggi);
        // Modificato true means the vehicle was actually changed and not refused or left as it
        // was.
        Assert.True(esito.Risultato.Modificato);

        // The card keeps its own copy of the current mileage, and the vehicle change through the
        // card updates it to 25000.
        Assert.Equal(25000, (await LeggiSchedaAsync(idScheda)).KilometriAttuali.ForceGetValue().Value);
    }

    // ---- appointment and reception ----

    [Fact]
    public async Task Modifica_appuntamento_e_rilettura()
    {
        var (centro, idScheda, _, _) = await SchedaAsync();

        // The arguments are appointment date and time, return date and time, and the centre's
        // initial assignee, followed by three unset values, key number "K12" and no SMS
        // notifications. The read below checks four of these.
        Assert.Empty(await SchedaAsync(s => s.ModificaAppuntamentoAsync(new ModificaAppuntamentoCommand(idScheda,
            new LocalDate(2030, 3, 4), new LocalTime(8, 30), new LocalDate(2030, 3, 5), new LocalTime(18, 0),
            centro.IdAddettoIniziale, null, null, null!, "K12", Array.Empty<ModificaConfigurazioneNotificaSmsCommand>()))));

        // The appointment query returns a detail object directly, not a Maybe, so messages are
        // checked first.
        var appuntamento = await ambiente.EseguiAsync<ISchedaDiLavoroQueryService, DettaglioAppuntamento>(s => s.AppuntamentoAsync(idScheda));
        Assert.Empty(appuntamento.Messaggi);
        Assert.Equal(new LocalDate(2030, 3, 4), appuntamento.Risultato.DataAppuntamento);
        Assert.Equal(new LocalTime(18, 0), appuntamento.Risultato.OraRestituzione);
        Assert.Equal("K12", appuntamento.Risultato.NumeroChiave);
        Assert.Equal(centro.IdAddettoIniziale, appuntamento.Risultato.IdAddettoAssegnato);
    }

    [Fact]
    public async Task Il_template_di_un_altro_centro_non_si_assegna_alla_scheda()
    {
        await ambiente.CreaCentroAsync();
        // "T" followed by the first eight hex characters of a new Guid in upper case, for example
        // "T3F9A0C1B", gives a code no other template shares, so the search below finds exactly
        // one.
        var codice = "T" + Guid.NewGuid().ToString("N")[..8].ToUpperInvariant();
        Assert.Empty(await ambiente.EseguiAsync<ITemplateMasterCheckCommandService>(s => s.CreaTemplateMasterCheckAsync(new CreaTemplateMasterCheckCommand(true, codice, "Altro centro"))));
        // The list is filtered by the user's current centre code, which at this point is the
        // centre created just above.
        var idTemplate = (await ambiente.EseguiAsync<ITemplateMasterCheckQueryService, ListaTemplateMasterCheckQueryModel[]>(async s => (await s.ListaTemplateMasterCheckAsync(
            new ListaTemplateMasterCheckQueryParameters { SearchText = codice, CodiceCentro = ambiente.Utente.CodiceCentro })).Items.ToArray())).Risultato.Single().Id;
        // SchedaAsync creates a new centre, so the template just made belongs to the previous
        // centre and not to this card's centre.
        var (_, idScheda, _, _) = await SchedaAsync();
        // Remembers the template the card was given on opening, to prove the refused change left
        // it in place.
        var template = (await LeggiSchedaAsync(idScheda)).IdTemplateMasterCheck;

        // The appointment change that passes the foreign template id as the eighth argument must
        // return exactly one message, with code "DMCAS-18", and nothing else.
        Assert.Equal(["DMCAS-18"], (await SchedaAsync(s => s.ModificaAppuntamentoAsync(new ModificaAppuntamentoCommand(idScheda,
            new LocalDate(2030, 3, 4), null, null, null, null, null, idTemplate, null!, null!, [])))).Select(m => m.Code));
        Assert.Equal(template, (await LeggiSchedaAsync(idScheda)).IdTemplateMasterCheck);
    }

    [Fact]
    public async Task Modifica_appuntamento_light_tiene_solo_la_data_e_senza_data_lo_cancella()
    {
        // Light centre, because the light appointment command is used.
        var (_, idScheda, _, _) = await SchedaAsync(light: true);

        // The light command takes only a date, so the stored appointment has no time.
        Assert.Empty(await SchedaAsync(s => s.ModificaAppuntamentoLightAsync(new ModificaAppuntamentoSchedaLightCommand(idScheda, new LocalDate(2030, 7, 1)))));
        var appuntamento = (await LeggiSchedaAsync(idScheda)).Appuntamento.ForceGetValue();
        Assert.Equal(new LocalDate(2030, 7, 1), appuntamento.DataAppuntamento);
        Assert.True(appuntamento.OraAppuntamento.IsNothing);

        // A null date removes the appointment entirely, and the card's Appuntamento becomes
        // Nothing.
        Assert.Empty(await SchedaAsync(s => s.ModificaAppuntamentoLightAsync(new ModificaAppuntamentoSchedaLightCommand(idScheda, null))));
        Assert.True((await LeggiSchedaAsync(idScheda)).Appuntamento.IsNothing);
    }

    [Fact]
    public async Task Modifica_ispezione_veicolo_e_rilettura()
    {
        var (_, idScheda, _, _) = await SchedaAsync();
        // A random photo id is enough, since the inspection stores the ids and the read returns
        // them unchanged.
        var foto = Guid.NewGuid();

        // Sets only the vehicle-condition assessment: outcome "N", a comment and one photo. The
        // read checks all three.
        Assert.Empty(await SchedaAsync(s => s.ModificaIspezioneVeicoloAsync(new ModificaIspezioneVeicoloCommand
        {
            IdSchedaDiLavoro = idScheda,
            CondizioniVeicolo = new ModificaValutazioneGenericaCommand { CodiceTipoEsito = "N", Commento = "Graffio sulla portiera", ListaFoto = new[] { foto } }
        })));

        var ispezione = await ambiente.EseguiAsync<ISchedaDiLavoroQueryService, DettaglioIspezioneVeicolo>(s => s.IspezioneVeicoloAsync(idScheda));
        Assert.Empty(ispezione.Messaggi);
        Assert.Equal("N", ispezione.Risultato.CondizioniVeicolo.CodiceTipoEsito);
        Assert.Equal("Graffio sulla portiera", ispezione.Risultato.CondizioniVeicolo.Commento);
        Assert.Equal(foto, Assert.Single(ispezione.Risultato.CondizioniVeicolo.ListaFoto));
    }

    [Fact]
    public async Task Le_modifiche_a_una_scheda_sconosciuta_danno_un_messaggio()
    {
        // A centre exists, so the messages below come from the unknown card id and not from a
        // missing centre.
        await ambiente.CreaCentroAsync();
        var id = Guid.NewGuid();

        // Each command, and the query at the end, must report the unknown card as messages. An
        // exception would fail the test instead.
        Assert.NotEmpty(await SchedaAsync(s => s.ModificaAppuntamentoLightAsync(new ModificaAppuntamentoSchedaLightCommand(id, new LocalDate(2030, 7, 1)))));
        Assert.NotEmpty(await SchedaAsync(s => s.SpostaSchedDiLavoroInVeicoliDaFareAsync(new SpostaSchedaDiLavoroInVeicoliDaFareCommand { Id = id })));
        Assert.NotEmpty(await SchedaAsync(s => s.CancellaSchedaDiLavoroAsync(new CancellaSchedaDiLavoroCommand(id))));
        Assert.NotEmpty((await ambiente.EseguiAsync<ISchedaDiLavoroQueryService, DettaglioAppuntamento>(s => s.AppuntamentoAsync(id))).Messaggi);
    }

    // ---- workflow and bin ----

    [Fact]
    public async Task Spostata_in_da_fare_la_scheda_riceve_il_master_check()
    {
        var (_, idScheda, idCliente, _) = await SchedaAsync();
        // The job is required before the move to "to do".
        await AggiungiLavoroAsync(idScheda);

        // The move to "to do" on a full card creates its master check.
        Assert.Empty(await SchedaAsync(s => s.SpostaSchedDiLavoroInVeicoliDaFareAsync(new SpostaSchedaDiLavoroInVeicoliDaFareCommand { Id = idScheda })));

        var scheda = await LeggiSchedaAsync(idScheda);
        Assert.Equal(StatoSchedaDiLavoro.DaFare, scheda.Stato);
        // The master check is looked up from the card aggregate and must point back to this card's
        // id.
        var masterCheck = await ambiente.LeggiAsync(async sp => await sp.GetRequiredService<IMasterCheckRepository>().FindBySchedaDiLavoroAsync(scheda));
        Assert.Equal(idScheda, masterCheck.ForceGetValue().IdSchedaDiLavoro.Value);
        // After the move, the customer's default master-check template equals the template used by
        // the card.
        var cliente = await ambiente.LeggiAsync(async sp => (await sp.GetRequiredService<IClienteRepository>().FindAsync(Identity.From(idCliente))).ForceGetValue());
        Assert.Equal(scheda.IdTemplateMasterCheck, cliente.IdTemplateMasterCheckPredefinito.ForceGetValue());
    }

    [Fact]
    public async Task Senza_lavori_la_scheda_non_va_in_da_fare_e_non_si_completa()
    {
        var (_, idScheda, _, _) = await SchedaAsync();

        // Without jobs the card cannot move to "to do", cannot be completed and cannot be
        // finished. The state check at the end confirms that none of the three refused calls
        // changed it.
        Assert.NotEmpty(await SchedaAsync(s => s.SpostaSchedDiLavoroInVeicoliDaFareAsync(new SpostaSchedaDiLavoroInVeicoliDaFareCommand { Id = idScheda })));
        Assert.NotEmpty(await SchedaAsync(s => s.CompletaLavoriAsync(new CompletaLavoriCommand { Id = idScheda })));
        Assert.NotEmpty(await SchedaAsync(s => s.SpostaSchedDiLavoroInVeicoliTerminatiAsync(new SpostaSchedaDiLavoroInVeicoliTerminatiCommand { Id = idScheda })));
        Assert.Equal(StatoSchedaDiLavoro.Inserita, (await LeggiSchedaAsync(idScheda)).Stato);
    }

    [Fact]
    public async Task Completati_i_lavori_la_scheda_va_in_consegna_e_poi_tra_i_terminati()
    {
        var (_, idScheda, _, _) = await SchedaAsync();
        // Prepares the card in "in progress" with its single job marked done, which completion
        // needs.
        await PortaInSvolgimentoConLavoriEseguitiAsync(idScheda);

        // Completing the jobs with the default centre setting moves the card to InConsegna rather
        // than finishing it.
        Assert.Empty(await SchedaAsync(s => s.CompletaLavoriAsync(new CompletaLavoriCommand { Id = idScheda })));
        Assert.Equal(StatoSchedaDiLavoro.InConsegna, (await LeggiSchedaAsync(idScheda)).Stato);

        // The separate finish command then moves it to Terminata and sets DataTermine.
        Assert.Empty(await SchedaAsync(s => s.SpostaSchedDiLavoroInVeicoliTerminatiAsync(new SpostaSchedaDiLavoroInVeicoliTerminatiCommand { Id = idScheda })));
        var scheda = await LeggiSchedaAsync(idScheda);
        Assert.Equal(StatoSchedaDiLavoro.Terminata, scheda.Stato);
        Assert.True(scheda.DataTermine.IsJust);
    }

    [Fact]
    public async Task Con_chiusura_automatica_completare_i_lavori_termina_la_scheda()
    {
        var (_, idScheda, _, _) = await SchedaAsync();
        // Reads the current centre configuration so it can be written back with a single value
        // changed.
        var c = (await ambiente.EseguiAsync<IConfigurazioneCentroQueryService, Maybe<DettaglioConfigurazioneCentro>>(s => s.DettaglioConfigurazioneCentroCorrenteAsync())).Risultato.ForceGetValue();
        // Every argument is copied from the current configuration except the true placed between
        // SpostaSchedeInStatoDaFareAutomaticamente and
        // ApriMasterCheckDopoSpostamentoInVeicoliDaFare, which switches on automatic closing. The
        // template id is dereferenced, so the centre must already have one.
        Assert.Empty(await ambiente.EseguiAsync<IConfigurazioneCentroCommandService>(s => s.ModificaConfigurazioneAsync(new ModificaConfigurazioneCentroCommand(
            c.Id, c.IdTemplateMasterCheck!.Value, c.NumeroGiorniPassati, c.NumeroGiorniFuturi, c.PermettiAssegnazioneLavoriAccettatori,
            c.NascondiPrezziNelMasterCheck, c.AbilitaGenerazioneProblemiVersioneLight, c.CompilazioneAutomaticaKilometriPercorrenzaAnnui,
            c.CompilazioneAutomaticaRichiamiPerLeInversioni, c.InvertiOrdinamentoSchedeInConsegna, c.InvertiOrdinamentoSchedeTerminate,
            c.ProponiTemplateMasterCheckInBaseAlTipoAlimentazione, c.SpostaSchedeInStatoDaFareAutomaticamente, true,
            c.ApriMasterCheckDopoSpostamentoInVeicoliDaFare, c.MostraOpzioneNelMasterCheckPerSpostamentoVeicoliInSvolgimento,
            Array.Empty<ModificaConfigurazioneNotificaSmsCommand>()))));
        // The configuration is changed before the workflow is prepared, so it is in force when
        // CompletaLavori runs.
        await PortaInSvolgimentoConLavoriEseguitiAsync(idScheda);

        // With automatic closing on, the same completion that otherwise gives InConsegna finishes
        // the card directly.
        Assert.Empty(await SchedaAsync(s => s.CompletaLavoriAsync(new CompletaLavoriCommand { Id = idScheda })));

        Assert.Equal(StatoSchedaDiLavoro.Terminata, (await LeggiSchedaAsync(idScheda)).Stato);
    }

    [Fact]
    public async Task Scheda_light_da_fare_va_direttamente_tra_i_terminati()
    {
        // A light card needs no jobs or master check to reach Terminata.
        var (_, idScheda, _, _) = await SchedaAsync(light: true);

        await TerminaLightAsync(idScheda);

        Assert.Equal(StatoSchedaDiLavoro.Terminata, (await LeggiSchedaAsync(idScheda)).Stato);
    }

    [Fact]
    public async Task Scheda_cestinata_e_ripristinata()
    {
        var (_, idScheda, _, _) = await SchedaAsync();
        // Uses the lookup that includes soft-deleted cards, because a card in the bin is read
        // through it to check its Deleted flag.
        Task<bool> CestinataAsync() => ambiente.LeggiAsync(async sp =>
            (await sp.GetRequiredService<ISchedaDiLavoroRepository>().FindIncludingSoftDeletedAsync(Identity.From(idScheda))).ForceGetValue().Deleted);

        // Restoring a card that is not in the bin is refused with messages.
        Assert.NotEmpty(await SchedaAsync(s => s.RipristinaSchedaDiLavoroAsync(new RipristinaSchedaDiLavoroCommand(idScheda))));
        // Deleting through the card command service soft-deletes it, so it stays readable with
        // Deleted true.
        Assert.Empty(await SchedaAsync(s => s.CancellaSchedaDiLavoroAsync(new CancellaSchedaDiLavoroCommand(idScheda))));
        Assert.True(await CestinataAsync());

        // Restoring from the bin clears Deleted again.
        Assert.Empty(await SchedaAsync(s => s.RipristinaSchedaDiLavoroAsync(new RipristinaSchedaDiLavoroCommand(idScheda))));
        Assert.False(await CestinataAsync());
    }

    // ---- boards and archive ----

    [Fact]
    public async Task La_scheda_da_fare_compare_tra_le_schede_del_giorno()
    {
        var (_, idScheda, _, _) = await SchedaAsync();
        // The card has a job and is moved to "to do" before the board is read.
        await AggiungiLavoroAsync(idScheda);
        Assert.Empty(await SchedaAsync(s => s.SpostaSchedDiLavoroInVeicoliDaFareAsync(new SpostaSchedaDiLavoroInVeicoliDaFareCommand { Id = idScheda })));
        // Today's date is taken from the local clock, in the same way the board parameter is
        // expressed as a LocalDate.
        var oggi = LocalDate.FromDateTime(DateTime.Now);

        // The day board returns groups of card summaries, and the card must appear in one of them.
        var esito = await ambiente.EseguiAsync<ISchedaDiLavoroQueryService, QueryResult<GruppoRiepiloghiSchedaDiLavoroQueryModel>>(s =>
            s.SchedeDiLavoroDelGiornoAsync(new GruppoRiepiloghiSchedaDiLavoroQueryParameters { Data = oggi }));
        Assert.Empty(esito.Messaggi);
        var gruppi = esito.Risultato.Items.ToList();
        Assert.Contains(gruppi, g => g.RiepiloghiSchedaDiLavoro.Any(r => r.Id == idScheda));
    }

    [Fact]
    public async Task L_archivio_elenca_le_schede_del_centro_e_cerca_per_targa()
    {
        var (_, idScheda, _, idVeicolo) = await SchedaAsync();
        // Reads the generated plate, of the form "AB###CD", to search the archive by it.
        var targa = (await ambiente.LeggiAsync(async sp => (await sp.GetRequiredService<IVeicoloRepository>().FindAsync(Identity.From(idVeicolo))).ForceGetValue())).Targa.Valore;

        // Default parameters list every card of the current centre. The Single assertion holds
        // only because that centre was created just above and holds this one card.
        var tutte = await ambiente.EseguiAsync<ISchedaDiLavoroQueryService, PagedQueryResult<ArchivioQueryModel>>(s => s.ListaArchivioAsync(new ArchivioQueryParameters()));
        Assert.Empty(tutte.Messaggi);
        Assert.Equal(idScheda, Assert.Single(tutte.Risultato.Items).Id);

        // "ZZ999ZZ" cannot match the "AB###CD" plates the helper generates, so the search must
        // come back empty.
        var cercate = await ambiente.EseguiAsync<ISchedaDiLavoroQueryService, PagedQueryResult<ArchivioQueryModel>>(s => s.ListaArchivioAsync(new ArchivioQueryParameters { SearchText = "ZZ999ZZ" }));
        Assert.Empty(cercate.Risultato.Items);
        // Searching by the card's own plate finds exactly that card.
        var perTarga = await ambiente.EseguiAsync<ISchedaDiLavoroQueryService, PagedQueryResult<ArchivioQueryModel>>(s => s.ListaArchivioAsync(new ArchivioQueryParameters { SearchText = targa }));
        Assert.Single(perTarga.Risultato.Items);
    }

    [Fact]
    public async Task Gli_identificativi_delle_schede_terminate_ieri_comprendono_la_scheda_ma_oggi_non_si_chiedono()
    {
        // A light centre, so the card can be finished without a master check.
        var (_, idScheda, _, _) = await SchedaAsync(light: true);
        // Terminating sets DataTermine to the current time, which the SQL below moves back.
        await TerminaLightAsync(idScheda);
        // The card was finished yesterday.
        await ambiente.LeggiAsync(sp => sp.GetRequiredService<CentroServiziDbContext>().Database.ExecuteSqlAsync(
            $"""UPDATE "SchedeDiLavoro" SET "DataTermine" = jsonb_build_object('Value', to_char(("DataTermine"->>'Value')::timestamp - interval '1 day', 'YYYY-MM-DD"T"HH24:MI:SS')) WHERE "Id" = {idScheda}"""));

        // Asking for cards finished on the previous day now includes this card, whose id is
        // returned as a string.
        var ieri = await ambiente.EseguiAsync<ISchedaDiLavoroQueryService, IEnumerable<string>>(s => s.GetIdentificativiSchedeDiLavoroTerminateAsync(DateTime.Now.AddDays(-1)));
        Assert.Empty(ieri.Messaggi);
        Assert.Contains(idScheda.ToString(), ieri.Risultato);

        // Asking for the current day is refused with messages instead of returning an empty list.
        var oggi = await ambiente.EseguiAsync<ISchedaDiLavoroQueryService, IEnumerable<string>>(s => s.GetIdentificativiSchedeDiLavoroTerminateAsync(DateTime.Now));
        Assert.NotEmpty(oggi.Messaggi);
    }
}

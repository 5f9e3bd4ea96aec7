/*
 * Integration tests that drive the customer and vehicle command and query services end to end and
 * check their results, read-backs and returned message codes. The flows covered are CRM and ERP
 * synchronisation, manual maintenance with and without duplicate checks, and quick
 * customer-and-vehicle creation from a work order. Every call goes through the injected
 * environment, whose EseguiAsync resolves a service and returns an Esito carrying Risultato and
 * Messaggi; LeggiAsync hands a service provider to the lambda for direct repository work. Each
 * test creates its own centre and gives keys, plates and names a random suffix, so records left by
 * other tests cannot match. The user flags IsCrm, IsErp and CodiceCentro live on the environment,
 * and each test sets them itself before the calls that depend on them.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.Application.Services.CommandServices;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.Application.Services.QueryServices;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Xunit;

namespace Priberex.DmcPlus.Tests;

/// <summary>
/// xUnit fills the constructor's AmbienteDiProva from the fixture of the named collection, and does
/// not run tests of one collection in parallel with each other.
/// </summary>
[Collection(CollezioneDatabase.Nome)]
public class ClientiVeicoliTests
{
    /// <summary>
    /// Single route to services, repositories and the simulated user; none of the tests keep any
    /// other state.
    /// </summary>
    private readonly AmbienteDiProva ambiente;

    public ClientiVeicoliTests(AmbienteDiProva ambiente) => this.ambiente = ambiente;

    /// <summary>
    /// Appends the first 8 hex digits of a new Guid in "N" format (32 digits, no hyphens) after the
    /// prefix and uppercases them, e.g. "CRM" plus 8 characters gives an 11-character key. The
    /// uppercase matters in the vehicle sync test, which sends the plate lowercased and expects the
    /// stored plate to stay in its original uppercase form.
    /// </summary>
    private static string Nuovo(string prefisso) => prefisso + Guid.NewGuid().ToString("N")[..8].ToUpperInvariant();

    /// <summary>
    /// Builds a B2C create-or-update command keyed only by CRM id and version. The version defaults
    /// to an empty string for calls that do not test versioning. The error test passes an empty
    /// crmId to get a command with no usable key.
    /// </summary>
    private static CreaModificaClienteCommand ClienteCrm(string codiceCentro, string crmId, string cognome, string crmVersion = "") => new()
    {
        CodiceCentro = codiceCentro,
        Identificativo = new Identificativo { CrmId = crmId, CrmVersion = crmVersion },
        Privacy = true,
        DataSottoscrizionePrivacy = new DateTime(2024, 5, 2),
        ClienteB2C = new AnagraficaClienteB2C { Nome = "Mario", Cognome = cognome, Email = "mario@rossi.it", Cellulare = "3331234567" }
    };

    /// <summary>
    /// Returns the whole Esito without asserting, so the error tests can read its messages and the
    /// sync tests can read OperazioneEffettuata.
    /// </summary>
    private Task<Esito<RisultatoOperazione>> CreaAggiornaClienteAsync(CreaModificaClienteCommand command) =>
        ambiente.EseguiAsync<IClienteCommandService, RisultatoOperazione>(s => s.CreaAggiornaClienteAsync(command));

    /// <summary>
    /// The optional email lets a second customer be created with different contacts in the same
    /// test.
    /// </summary>
    private async Task<Guid> CreaClienteB2CAsync(string cognome, string email = "anna@verdi.it")
    {
        var esito = await ambiente.EseguiAsync<IClienteCommandService, Guid>(s => s.CreaClienteB2CAsync(new CreaClienteB2CCommand
        {
            Nome = "Anna", Cognome = cognome, Email = email, Cellulare = "3339876543", Comune = "Milano", Provincia = "MI"
        }));
        // Asserting before returning stops the test at the failing creation, instead of carrying
        // on with whatever id came back.
        Assert.Empty(esito.Messaggi);
        return esito.Risultato;
    }

    /// <summary>
    /// Every vehicle made here has type "A" and the same fixed data; only owner and plate vary.
    /// </summary>
    private async Task<Guid> CreaVeicoloAsync(Guid idCliente, string targa)
    {
        var esito = await ambiente.EseguiAsync<IVeicoloCommandService, Guid>(s => s.CreaVeicoloAsync(new CreaVeicoloCommand
        {
            IdCliente = idCliente, Targa = targa, Tipo = "A", Marca = "Fiat", Modello = "Panda", KilometriAttuali = 12000,
            BulloneAntifurto = "-", ConsumoPneumaticiFreni = 1
        }));
        Assert.Empty(esito.Messaggi);
        return esito.Risultato;
    }

    /// <summary>
    /// Joins codes with commas, so Assert.Equal on the result checks that exactly that one code
    /// came back: two messages X and Y give "X,Y" and fail the check. Assert.StartsWith only checks
    /// the first code.
    /// </summary>
    private static string Codici(IEnumerable<DddInfrastructure.Validation.Message> messaggi) => string.Join(",", messaggi.Select(m => m.Code));

    // Customer sync from the CRM: create, version check, update, keys, data, merge, delete.
    [Fact]
    public async Task Un_cliente_dal_crm_si_crea_aggiorna_aggrega_e_cancella()
    {
        var centro = await ambiente.CreaCentroAsync();
        // Marks the caller as the CRM; the error tests turn this off and then expect DMCAS-11 from
        // the merge commands.
        ambiente.Utente.IsCrm = true;
        var crmId = Nuovo("CRM");

        var creazione = await CreaAggiornaClienteAsync(ClienteCrm(centro.CodiceCentro, crmId, "Rossi", "1"));
        Assert.Empty(creazione.Messaggi);
        Assert.Equal(OperazioneEffettuata.Creazione, creazione.Risultato.OperazioneEffettuata);
        // The DMC id comes back as a string inside Identificativo, so it is parsed into a Guid for
        // the query services.
        var id = Guid.Parse(creazione.Risultato.Identificativo.DmcId);

        // Same CRM id with version "0" against the stored "1": the lower version is refused as
        // ControlloVersioneFallito.
        var vecchia = await CreaAggiornaClienteAsync(ClienteCrm(centro.CodiceCentro, crmId, "Bianchi", "0"));
        Assert.Equal(OperazioneEffettuata.ControlloVersioneFallito, vecchia.Risultato.OperazioneEffettuata);

        // Version "1" equal to the stored "1" is accepted as an update of the same record, so only
        // a lower version fails the check.
        var aggiornamento = await CreaAggiornaClienteAsync(ClienteCrm(centro.CodiceCentro, crmId, "Bianchi", "1"));
        Assert.Empty(aggiornamento.Messaggi);
        Assert.Equal(OperazioneEffettuata.Aggiornamento, aggiornamento.Risultato.OperazioneEffettuata);
        Assert.Equal(id.ToString(), aggiornamento.Risultato.Identificativo.DmcId);

        // Reads back by DMC id: the surname from the update is there, and the centre and privacy
        // fields come from the command.
        var dati = (await ambiente.EseguiAsync<IClienteQueryService, Maybe<ClienteDmcQueryModel>>(s => s.DatiCliente(id))).Risultato.ForceGetValue();
        Assert.Equal("Bianchi", dati.ClienteB2C!.Cognome);
        Assert.Equal(centro.CodiceCentro, dati.CodiceCentro);
        Assert.True(dati.Privacy);
        Assert.Equal(new DateTime(2024, 5, 2), dati.DataSottoscrizionePrivacy);

        var chiavi = (await ambiente.EseguiAsync<IClienteQueryService, RiepilogoChiaviQueryModel>(s => s.ChiaviClienteAsync(id))).Risultato;
        // The stored CRM version is still "1" after the refused "0" and the accepted equal update.
        Assert.Equal((id, crmId, "1"), (chiavi.DmcId, chiavi.CrmId, chiavi.CrmVersion));

        // Merges a fresh CRM id that no record holds into the customer; the test expects an update
        // with no messages even so.
        var aggregazione = await ambiente.EseguiAsync<IClienteCommandService, RisultatoOperazione>(s => s.AggregaClienteAsync(new AggregazioneClienteCommand
        {
            CodiceCentro = centro.CodiceCentro, Cliente = crmId, CrmIds = new[] { Nuovo("CRM") }
        }));
        Assert.Empty(aggregazione.Messaggi);
        Assert.Equal(OperazioneEffettuata.Aggiornamento, aggregazione.Risultato.OperazioneEffettuata);

        // Deletes by CRM id alone; afterwards the read by DMC id returns nothing.
        var cancellazione = await ambiente.EseguiAsync<IClienteCommandService, RisultatoOperazione>(s => s.CancellaClienteAsync(
            new EliminaClienteCommand(new Identificativo { CrmId = crmId }, centro.CodiceCentro)));
        Assert.Empty(cancellazione.Messaggi);
        Assert.Equal(OperazioneEffettuata.Cancellazione, cancellazione.Risultato.OperazioneEffettuata);
        Assert.True((await ambiente.EseguiAsync<IClienteQueryService, Maybe<ClienteDmcQueryModel>>(s => s.DatiCliente(id))).Risultato.IsNothing);
    }

    // Customer maintenance, B2C and B2B, plain and with the duplicate check; the list.
    [Fact]
    public async Task Un_cliente_si_crea_e_modifica_b2c_e_b2b_e_compare_nella_lista()
    {
        // The centre's values are not kept: none of these maintenance commands carry a centre
        // code.
        await ambiente.CreaCentroAsync();
        // A unique surname lets the list and duplicate checks single out this customer among rows
        // left by other tests.
        var cognome = Nuovo("Verdi");
        var idB2C = await CreaClienteB2CAsync(cognome);
        // The overload with a single type argument returns the messages themselves, so an empty
        // result means success.
        Assert.Empty(await ambiente.EseguiAsync<IClienteCommandService>(s => s.ModificaClienteB2CAsync(new ModificaClienteB2CCommand
        {
            Id = idB2C, Nome = "Anna Maria", Cognome = cognome, Email = "anna@verdi.it", Cellulare = "3339876543"
        })));

        var b2b = await ambiente.EseguiAsync<IClienteCommandService, Guid>(s => s.CreaClienteB2BAsync(new CreaClienteB2BCommand
        {
            RagioneSociale = "Trasporti Srl", PartitaIva = "01234567890", Email = "info@trasporti.it", Cellulare = "3331112223"
        }));
        Assert.Empty(b2b.Messaggi);
        Assert.Empty(await ambiente.EseguiAsync<IClienteCommandService>(s => s.ModificaClienteB2BAsync(new ModificaClienteB2BCommand
        {
            Id = b2b.Risultato, RagioneSociale = "Trasporti Spa", Email = "info@trasporti.it", Cellulare = "3331112223",
            ReferenteNome = "Luca", ReferenteCognome = "Neri", ReferenteEmail = "luca@trasporti.it"
        })));

        var lista = await ambiente.EseguiAsync<IClienteQueryService, PagedQueryResult<ListaClientiQueryModel>>(s => s.ListaClientiAsync(new ListaClientiQueryParameters()));
        Assert.Empty(lista.Messaggi);
        // For a B2C row Denominazione contains both the modified first name and the surname; for a
        // B2B row it equals the company name.
        Assert.Contains(lista.Risultato.Items, c => c.Id == idB2C && c.Denominazione.Contains(cognome) && c.Denominazione.Contains("Anna Maria"));
        Assert.Contains(lista.Risultato.Items, c => c.Id == b2b.Risultato && c.Denominazione == "Trasporti Spa");

        // Same names and contacts as the modified customer: nothing is created, and its id is
        // listed among the similar B2C or B2B ids.
        var doppio = await ambiente.EseguiAsync<IClienteCommandService, RisultatoCreazioneCliente>(s => s.CreaClienteB2CConControlloDuplicazioneAsync(new CreaClienteB2CCommand
        {
            Nome = "Anna Maria", Cognome = cognome, Email = "anna@verdi.it", Cellulare = "3339876543"
        }));
        Assert.False(doppio.Risultato.Creato);
        Assert.Contains(idB2C, doppio.Risultato.IdsClientiB2CSimili.Concat(doppio.Risultato.IdsClientiB2BSimili));

        // New company name, VAT number and email, so the duplicate check finds nothing and the
        // customer is created.
        var nuovo = await ambiente.EseguiAsync<IClienteCommandService, RisultatoCreazioneCliente>(s => s.CreaClienteB2BConControlloDuplicazioneAsync(new CreaClienteB2BCommand
        {
            RagioneSociale = Nuovo("Officine "), PartitaIva = "09876543210", Email = Nuovo("x") + "@officine.it", Cellulare = "3471234567"
        }));
        Assert.True(nuovo.Risultato.Creato);

        // Changing the new customer to the same company name and contacts as the earlier B2B
        // customer is refused by the duplicate check.
        var modifica = await ambiente.EseguiAsync<IClienteCommandService, RisultatoModificaCliente>(s => s.ModificaClienteB2BConControlloDuplicazioneAsync(new ModificaClienteB2BCommand
        {
            Id = nuovo.Risultato.IdClienteCreato, RagioneSociale = "Trasporti Spa", Email = "info@trasporti.it", Cellulare = "3331112223",
            ReferenteNome = "Luca", ReferenteCognome = "Neri", ReferenteEmail = "luca@trasporti.it"
        }));
        Assert.False(modifica.Risultato.Modificato);
    }

    /// <summary>
    /// Builds a sync vehicle command with fixed data; callers choose the vehicle and owner
    /// identities, plate and fuel, and may change fields afterwards.
    /// </summary>
    private static CreaModificaVeicoloCommand VeicoloEsterno(string codiceCentro, Identificativo veicolo, Identificativo cliente, string targa, string alimentazione) => new()
    {
        CodiceCentro = codiceCentro, Identificativo = veicolo, Cliente = cliente, Targa = targa, Alimentazione = alimentazione,
        TipoVeicolo = "A", Marca = "Fiat", Modello = "Panda", Km = 15000, DataImmatricolazione = new DateTime(2020, 3, 1),
        Driver = new AnagraficaPersona { Nome = "Paolo", Cognome = "Gialli" }
    };

    private Task<Esito<RisultatoOperazione>> CreaAggiornaVeicoloAsync(CreaModificaVeicoloCommand command) =>
        ambiente.EseguiAsync<IVeicoloCommandService, RisultatoOperazione>(s => s.CreaAggiornaVeicoloAsync(command));

    // Vehicle sync from the CRM: create, update by plate, data, customer's vehicles, keys, merge, delete.
    [Fact]
    public async Task Un_veicolo_dal_crm_si_crea_aggiorna_aggrega_e_cancella()
    {
        var centro = await ambiente.CreaCentroAsync();
        ambiente.Utente.IsCrm = true;
        var crmCliente = Nuovo("CRM");
        // The owner is created by CRM sync without a version, and its DMC id is kept to query the
        // owner's vehicles later.
        var idCliente = Guid.Parse((await CreaAggiornaClienteAsync(ClienteCrm(centro.CodiceCentro, crmCliente, "Rossi"))).Risultato.Identificativo.DmcId);
        var crmVeicolo = Nuovo("CRMV");
        var targa = Nuovo("T");

        // Version "1"; the owner is referenced only by CRM id.
        var creazione = await CreaAggiornaVeicoloAsync(VeicoloEsterno(centro.CodiceCentro, new Identificativo { CrmId = crmVeicolo, CrmVersion = "1" },
            new Identificativo { CrmId = crmCliente }, targa, "DIESEL"));
        Assert.Empty(creazione.Messaggi);
        Assert.Equal(OperazioneEffettuata.Creazione, creazione.Risultato.OperazioneEffettuata);
        var id = Guid.Parse(creazione.Risultato.Identificativo.DmcId);

        // A new CRM id, the same plate in lower case, another fuel, more kilometres and no vehicle
        // type. The test expects an update of the first vehicle, so this sync matches the vehicle
        // by plate regardless of case.
        var perTarga = VeicoloEsterno(centro.CodiceCentro, new Identificativo { CrmId = Nuovo("CRMV") }, new Identificativo { CrmId = crmCliente }, targa.ToLowerInvariant(), "BENZINA");
        perTarga.Km = 20000;
        perTarga.TipoVeicolo = null;
        var aggiornamento = await CreaAggiornaVeicoloAsync(perTarga);
        Assert.Empty(aggiornamento.Messaggi);
        Assert.Equal((id.ToString(), OperazioneEffettuata.Aggiornamento), (aggiornamento.Risultato.Identificativo.DmcId, aggiornamento.Risultato.OperazioneEffettuata));

        var dati = (await ambiente.EseguiAsync<IVeicoloQueryService, Maybe<VeicoloDmcQueryModel>>(s => s.DatiVeicolo(id))).Risultato.ForceGetValue();
        // After the update the plate keeps its uppercase form, fuel and kilometres are replaced,
        // the driver is kept, and the null type left the stored "A".
        Assert.Equal((targa, "BENZINA", 20000, "Gialli", "A"), (dati.Targa, dati.Alimentazione, dati.Km, dati.Driver!.Cognome, dati.TipoVeicolo));
        Assert.Equal(crmCliente, dati.Cliente.Identificativo.CrmId);

        // A later sync that leaves out the brand and the kilometres keeps the stored ones.
        perTarga.Marca = null;
        perTarga.Km = null;
        Assert.Empty((await CreaAggiornaVeicoloAsync(perTarga)).Messaggi);
        dati = (await ambiente.EseguiAsync<IVeicoloQueryService, Maybe<VeicoloDmcQueryModel>>(s => s.DatiVeicolo(id))).Risultato.ForceGetValue();
        Assert.Equal(("Fiat", 20000), (dati.Marca, dati.Km));

        // Both syncs hit one record, so the owner has a single vehicle.
        var veicoliCliente = await ambiente.EseguiAsync<IVeicoloQueryService, IEnumerable<VeicoloDmcQueryModel>>(s => s.DatiVeicoliCliente(idCliente));
        Assert.Equal(id.ToString(), Assert.Single(veicoliCliente.Risultato).Identificativo.DmcId);

        var chiavi = (await ambiente.EseguiAsync<IVeicoloQueryService, RiepilogoChiaviQueryModel>(s => s.ChiaviVeicoloAsync(id))).Risultato;
        // The CRM id is now the one from the latest sync, not crmVeicolo; that is why the merge
        // below folds crmVeicolo into it.
        Assert.Equal((id, perTarga.Identificativo.CrmId), (chiavi.DmcId, chiavi.CrmId));

        var aggregazione = await ambiente.EseguiAsync<IVeicoloCommandService, RisultatoOperazione>(s => s.AggregaVeicoloAsync(new AggregazioneVeicoloCommand
        {
            CodiceCentro = centro.CodiceCentro, Veicolo = perTarga.Identificativo.CrmId, CrmIds = new[] { crmVeicolo }
        }));
        Assert.Empty(aggregazione.Messaggi);
        Assert.Equal(OperazioneEffettuata.Aggiornamento, aggregazione.Risultato.OperazioneEffettuata);

        // Unlike the customer deletion, this one identifies the vehicle by DMC id.
        var cancellazione = await ambiente.EseguiAsync<IVeicoloCommandService, RisultatoOperazione>(s => s.CancellaVeicoloAsync(
            new EliminaVeicoloCommand(new Identificativo { DmcId = id.ToString() }, centro.CodiceCentro)));
        Assert.Empty(cancellazione.Messaggi);
        Assert.Equal(OperazioneEffettuata.Cancellazione, cancellazione.Risultato.OperazioneEffettuata);
        Assert.True((await ambiente.EseguiAsync<IVeicoloQueryService, Maybe<VeicoloDmcQueryModel>>(s => s.DatiVeicolo(id))).Risultato.IsNothing);
    }

    // Vehicle maintenance: create, modify, change owner, duplicate checks, the list.
    [Fact]
    public async Task Un_veicolo_si_crea_modifica_e_cambia_proprietario()
    {
        await ambiente.CreaCentroAsync();
        var idCliente = await CreaClienteB2CAsync("Verdi");
        var idAltroCliente = await CreaClienteB2CAsync("Neri", "neri@posta.it");
        var targa = Nuovo("V");
        var idVeicolo = await CreaVeicoloAsync(idCliente, targa);
        // Reads the id of the DIESEL fuel type from its repository; the maintenance commands take
        // the id, not the code.
        var idDiesel = await ambiente.LeggiAsync(async sp =>
            (await sp.GetRequiredService<ITipoAlimentazioneRepository>().FindByCodice("DIESEL")).ForceGetValue().Id.Value);

        // Turns the vehicle into type "M" with another brand and model, keeping its plate.
        Assert.Empty(await ambiente.EseguiAsync<IVeicoloCommandService>(s => s.ModificaVeicoloAsync(new ModificaVeicoloCommand
        {
            Id = idVeicolo, IdCliente = idCliente, Targa = targa, Tipo = "M", Marca = "Ducati", Modello = "Monster",
            IdTipoAlimentazione = idDiesel, KilometriAttuali = 3000, BulloneAntifurto = "B", ConsumoPneumaticiFreni = 2
        })));
        // Moves the vehicle to the second customer.
        Assert.Empty(await ambiente.EseguiAsync<IVeicoloCommandService>(s => s.CambiaProprietarioAsync(new CambiaProprietarioVeicoloCommand(idVeicolo, idAltroCliente))));

        // Filtering by the new owner shows the move and the edits on a single row.
        var lista = await ambiente.EseguiAsync<IVeicoloQueryService, PagedQueryResult<ListaVeicoliQueryModel>>(s =>
            s.ListaVeicoliAsync(new ListaVeicoliQueryParameters { IdCliente = idAltroCliente }));
        Assert.Empty(lista.Messaggi);
        var veicolo = Assert.Single(lista.Risultato.Items);
        Assert.Equal((idVeicolo, targa, "Ducati", "M", idAltroCliente), (veicolo.Id, veicolo.Targa, veicolo.Marca, veicolo.Tipo, veicolo.IdCliente));

        // Same plate under the first customer: the check still finds the vehicle now owned by the
        // other customer, and returns its id as the duplicate.
        var doppio = await ambiente.EseguiAsync<IVeicoloCommandService, RisultatoCreazioneVeicolo>(s => s.CreaVeicoloConControlloDuplicazioneAsync(new CreaVeicoloCommand
        {
            IdCliente = idCliente, Targa = targa, Tipo = "A", BulloneAntifurto = "-", ConsumoPneumaticiFreni = 1
        }));
        Assert.Equal((false, idVeicolo), (doppio.Risultato.Creato, doppio.Risultato.IdVeicoloDuplicato));

        var altraTarga = Nuovo("V");
        var nuovo = await ambiente.EseguiAsync<IVeicoloCommandService, RisultatoCreazioneVeicolo>(s => s.CreaVeicoloConControlloDuplicazioneAsync(new CreaVeicoloCommand
        {
            IdCliente = idCliente, Targa = altraTarga, Tipo = "A", IdTipoAlimentazione = idDiesel, BulloneAntifurto = "-", ConsumoPneumaticiFreni = 1
        }));
        Assert.True(nuovo.Risultato.Creato);

        // Giving the second vehicle a plate already in use is refused, and the vehicle holding
        // that plate is reported.
        var modifica = await ambiente.EseguiAsync<IVeicoloCommandService, RisultatoModificaVeicolo>(s => s.ModificaVeicoloConControlloDuplicazioneAsync(new ModificaVeicoloCommand
        {
            Id = nuovo.Risultato.IdVeicoloCreato, IdCliente = idCliente, Targa = targa, Tipo = "A", BulloneAntifurto = "-", ConsumoPneumaticiFreni = 1
        }));
        Assert.Equal((false, idVeicolo), (modifica.Risultato.Modificato, modifica.Risultato.IdVeicoloDuplicato));
        // Keeping its own plate while changing the brand succeeds, so a vehicle's own plate is not
        // counted as a duplicate of itself.
        var modificaLibera = await ambiente.EseguiAsync<IVeicoloCommandService, RisultatoModificaVeicolo>(s => s.ModificaVeicoloConControlloDuplicazioneAsync(new ModificaVeicoloCommand
        {
            Id = nuovo.Risultato.IdVeicoloCreato, IdCliente = idCliente, Targa = altraTarga, Tipo = "A", Marca = "Opel", BulloneAntifurto = "-", ConsumoPneumaticiFreni = 1
        }));
        Assert.True(modificaLibera.Risultato.Modificato);
    }

    /// <summary>
    /// Opens a work order from a vehicle and reads that vehicle's owner id from the repository. The
    /// quick-create commands return only the vehicle id, while the quick-modify commands need both
    /// the work order and the customer id.
    /// </summary>
    private async Task<(Guid IdScheda, Guid IdCliente)> ApriSchedaAsync(Guid idVeicolo)
    {
        var scheda = await ambiente.EseguiAsync<ISchedaDiLavoroCommandService, Guid>(s => s.CreaSchedaDiLavoroAsync(new CreaSchedaDiLavoroDaVeicoloCommand { IdVeicolo = idVeicolo }));
        Assert.Empty(scheda.Messaggi);
        var idCliente = await ambiente.LeggiAsync(async sp =>
            (await sp.GetRequiredService<IVeicoloRepository>().FindAsync(Identity.From(idVeicolo))).ForceGetValue().IdCliente.Value);
        return (scheda.Risultato, idCliente);
    }

    // Quick customer and vehicle, B2C: create, open a work order, modify (same vehicle, then a new one), read back.
    [Fact]
    public async Task Cliente_e_veicolo_b2c_si_creano_e_modificano_dalla_scheda()
    {
        await ambiente.CreaCentroAsync();
        // The positional command creates customer and vehicle together and returns the vehicle id,
        // which ApriSchedaAsync then uses.
        var creato = await ambiente.EseguiAsync<IClienteVeicoloCommandService, Guid>(s => s.CreaClienteVeicoloB2CAsync(new CreaClienteVeicoloB2CCommand(
            "Mario", "Rossi", "3331234567", "mario@rossi.it", Nuovo("Q"), "A", null, "Fiat", "Panda", 10000, 15000, null, null)));
        Assert.Empty(creato.Messaggi);
        var (idScheda, idCliente) = await ApriSchedaAsync(creato.Risultato);

        // Modifies through the work order, keeping the same vehicle id, with a new surname, plate,
        // model, kilometres and next inspection month.
        Assert.Empty(await ambiente.EseguiAsync<IClienteVeicoloCommandService>(s => s.ModificaClienteVeicoloB2CAsync(new ModificaClienteVeicoloB2CCommand(
            idScheda, idCliente, creato.Risultato, "Mario", "Rossini", "3331234567", "mario@rossi.it", Nuovo("Q"), "A", null, "Fiat", "Tipo",
            12000, 15000, new NodaTime.YearMonth(2027, 4), true, null, Array.Empty<ModificaConfigurazioneNotificaSmsCommand>()))));
        // Reads customer and vehicle back through the work order id.
        var letto = (await ambiente.EseguiAsync<ISchedaDiLavoroQueryService, Maybe<DettaglioClienteVeicoloB2C>>(s => s.ClienteVeicoloB2CSchedaDiLavoroAsync(idScheda))).Risultato.ForceGetValue();
        Assert.Equal(("Rossini", creato.Risultato, "Tipo", 12000, new NodaTime.YearMonth(2027, 4)), (letto.Cognome, letto.IdVeicolo!.Value, letto.Modello, letto.KilometriAttuali!.Value, letto.DataProssimaRevisione!.Value));

        var nuovaTarga = Nuovo("Q");
        // Guid.Empty as vehicle id with a new plate: the read-back shows a different vehicle id on
        // the work order, with the new plate, type and brand.
        Assert.Empty(await ambiente.EseguiAsync<IClienteVeicoloCommandService>(s => s.ModificaClienteVeicoloB2CAsync(new ModificaClienteVeicoloB2CCommand(
            idScheda, idCliente, Guid.Empty, "Mario", "Rossini", "3331234567", "mario@rossi.it", nuovaTarga, "M", null, "Ducati", "Monster",
            500, null, null, null, null, Array.Empty<ModificaConfigurazioneNotificaSmsCommand>()))));
        letto = (await ambiente.EseguiAsync<ISchedaDiLavoroQueryService, Maybe<DettaglioClienteVeicoloB2C>>(s => s.ClienteVeicoloB2CSchedaDiLavoroAsync(idScheda))).Risultato.ForceGetValue();
        Assert.NotEqual(creato.Risultato, letto.IdVeicolo);
        Assert.Equal((nuovaTarga, "M", "Ducati"), (letto.Targa, letto.TipoVeicolo, letto.Marca));
    }

    // Quick customer and vehicle, B2B with a driver.
    [Fact]
    public async Task Cliente_e_veicolo_b2b_si_creano_e_modificano_dalla_scheda()
    {
        await ambiente.CreaCentroAsync();
        // The last four arguments are a contact's name, surname, email and phone.
        var creato = await ambiente.EseguiAsync<IClienteVeicoloCommandService, Guid>(s => s.CreaClienteVeicoloB2BAsync(new CreaClienteVeicoloB2BCommand(
            "Trasporti Srl", "01234567890", "3331112223", "info@trasporti.it", Nuovo("Q"), "TL", null, "Iveco", "Daily", 80000, 40000, null, null,
            "Luca", "Neri", "luca@trasporti.it", "021234567")));
        Assert.Empty(creato.Messaggi);
        var (idScheda, idCliente) = await ApriSchedaAsync(creato.Risultato);

        var targa = Nuovo("Q");
        Assert.Empty(await ambiente.EseguiAsync<IClienteVeicoloCommandService>(s => s.ModificaClienteVeicoloB2BAsync(new ModificaClienteVeicoloB2BCommand(
            idScheda, idCliente, creato.Risultato, "Trasporti Spa", "01234567890", "3331112223", "info@trasporti.it", targa, "TL", null, "Iveco", "Daily",
            81000, 40000, null, null, "Sara", "Neri", "sara@trasporti.it", null, Array.Empty<ModificaConfigurazioneNotificaSmsCommand>()))));

        var letto = (await ambiente.EseguiAsync<ISchedaDiLavoroQueryService, Maybe<DettaglioClienteVeicoloB2B>>(s => s.ClienteVeicoloB2BSchedaDiLavoroAsync(idScheda))).Risultato.ForceGetValue();
        // The name given in the modify command's contact group comes back as DriverNome.
        Assert.Equal(("Trasporti Spa", targa, "TL", 81000, "Sara"), (letto.RagioneSociale, letto.Targa, letto.TipoVeicolo, letto.KilometriAttuali!.Value, letto.DriverNome));
    }

    // The mistakes the customer sync checks for come back as its messages and save nothing.
    [Fact]
    public async Task La_sincronizzazione_cliente_segnala_gli_errori_di_input()
    {
        var centro = await ambiente.CreaCentroAsync();
        ambiente.Utente.IsCrm = true;

        // An unknown centre code yields exactly DMCAS-08.
        Assert.Equal("DMCAS-08", Codici((await CreaAggiornaClienteAsync(ClienteCrm("NESSUNO", Nuovo("CRM"), "Rossi"))).Messaggi));
        var senzaChiavi = ClienteCrm(centro.CodiceCentro, "", "Rossi");
        // No CRM id and no other key yields DMCAS-16.
        Assert.Equal("DMCAS-16", Codici((await CreaAggiornaClienteAsync(senzaChiavi)).Messaggi));
        // A surname of one space yields DMCAS-13, so blank values are refused, not just empty
        // ones.
        Assert.Equal("DMCAS-13", Codici((await CreaAggiornaClienteAsync(ClienteCrm(centro.CodiceCentro, Nuovo("CRM"), " "))).Messaggi));
        var senzaRecapiti = ClienteCrm(centro.CodiceCentro, Nuovo("CRM"), "Rossi");
        // The chained assignment clears both email and mobile; with neither contact the error is
        // CL-01.
        senzaRecapiti.ClienteB2C!.Email = senzaRecapiti.ClienteB2C.Cellulare = null;
        Assert.Equal("CL-01", Codici((await CreaAggiornaClienteAsync(senzaRecapiti)).Messaggi));

        var sconosciuto = new EliminaClienteCommand(new Identificativo { CrmId = Nuovo("CRM") }, centro.CodiceCentro);
        // Deleting a CRM id nobody holds yields DMCAS-04.
        Assert.Equal("DMCAS-04", Codici((await ambiente.EseguiAsync<IClienteCommandService, RisultatoOperazione>(s => s.CancellaClienteAsync(sconosciuto))).Messaggi));
        Assert.True((await ambiente.EseguiAsync<IClienteQueryService, Maybe<ClienteDmcQueryModel>>(s => s.DatiCliente(Guid.NewGuid()))).Risultato.IsNothing);
        // Queries for an unknown id return no message: data comes back empty, and keys come back
        // with Guid.Empty as DMC id.
        Assert.Equal(Guid.Empty, (await ambiente.EseguiAsync<IClienteQueryService, RiepilogoChiaviQueryModel>(s => s.ChiaviClienteAsync(Guid.NewGuid()))).Risultato.DmcId);

        // Without the CRM flag the merge is refused; StartsWith allows more codes after DMCAS-11.
        ambiente.Utente.IsCrm = false;
        var aggregazione = await ambiente.EseguiAsync<IClienteCommandService, RisultatoOperazione>(s => s.AggregaClienteAsync(new AggregazioneClienteCommand
        {
            CodiceCentro = centro.CodiceCentro, Cliente = Nuovo("CRM"), CrmIds = new[] { Nuovo("CRM") }
        }));
        Assert.StartsWith("DMCAS-11", Codici(aggregazione.Messaggi));
    }

    // The mistakes the vehicle sync checks for come back as its messages and save nothing.
    [Fact]
    public async Task La_sincronizzazione_veicolo_segnala_gli_errori_di_input()
    {
        var centro = await ambiente.CreaCentroAsync();
        ambiente.Utente.IsCrm = true;
        var crmCliente = Nuovo("CRM");
        // Only an existing owner is needed here, so the result is not checked.
        await CreaAggiornaClienteAsync(ClienteCrm(centro.CodiceCentro, crmCliente, "Rossi"));
        var cliente = new Identificativo { CrmId = crmCliente };

        // A blank plate yields DMCAS-13, as a blank surname does for customers.
        Assert.Equal("DMCAS-13", Codici((await CreaAggiornaVeicoloAsync(VeicoloEsterno(centro.CodiceCentro, new Identificativo { CrmId = Nuovo("CRMV") }, cliente, " ", "DIESEL"))).Messaggi));
        // An owner CRM id that matches no customer yields DMCAS-04.
        Assert.Equal("DMCAS-04", Codici((await CreaAggiornaVeicoloAsync(VeicoloEsterno(centro.CodiceCentro, new Identificativo { CrmId = Nuovo("CRMV") },
            new Identificativo { CrmId = Nuovo("CRM") }, Nuovo("T"), "DIESEL"))).Messaggi));
        // An unknown centre yields DMCAS-08 first, and possibly further codes, hence StartsWith.
        Assert.StartsWith("DMCAS-08", Codici((await CreaAggiornaVeicoloAsync(VeicoloEsterno("NESSUNO", new Identificativo { CrmId = Nuovo("CRMV") }, cliente, Nuovo("T"), "DIESEL"))).Messaggi));
        // An empty Identificativo gives the vehicle no key at all and yields DMCAS-16.
        Assert.Equal("DMCAS-16", Codici((await CreaAggiornaVeicoloAsync(VeicoloEsterno(centro.CodiceCentro, new Identificativo(), cliente, Nuovo("T"), "DIESEL"))).Messaggi));

        var sconosciuto = new EliminaVeicoloCommand(new Identificativo { CrmId = Nuovo("CRMV") }, centro.CodiceCentro);
        // An unknown vehicle on deletion yields DMCAS-06, while an unknown customer yielded
        // DMCAS-04.
        Assert.Equal("DMCAS-06", Codici((await ambiente.EseguiAsync<IVeicoloCommandService, RisultatoOperazione>(s => s.CancellaVeicoloAsync(sconosciuto))).Messaggi));
        // An unknown customer simply has no vehicles.
        Assert.Empty((await ambiente.EseguiAsync<IVeicoloQueryService, IEnumerable<VeicoloDmcQueryModel>>(s => s.DatiVeicoliCliente(Guid.NewGuid()))).Risultato);

        ambiente.Utente.IsCrm = false;
        var aggregazione = await ambiente.EseguiAsync<IVeicoloCommandService, RisultatoOperazione>(s => s.AggregaVeicoloAsync(new AggregazioneVeicoloCommand
        {
            CodiceCentro = centro.CodiceCentro, Veicolo = Nuovo("CRMV"), CrmIds = new[] { Nuovo("CRMV") }
        }));
        // As for customers, the merge is refused once the CRM flag is off.
        Assert.StartsWith("DMCAS-11", Codici(aggregazione.Messaggi));
    }

    // Customer and vehicle sync from the ERP: keys and versions of the ERP; the ERP fuel code goes through the centre's transcoding.
    [Fact]
    public async Task Cliente_e_veicolo_dall_erp_usano_chiavi_erp_e_transcodifica_alimentazione()
    {
        var centro = await ambiente.CreaCentroAsync();
        // Sets the centre's ERP name and inserts a transcoding row mapping the ERP fuel value
        // 'GAS' to 'DIESEL' for that ERP name. EF Core turns the interpolated Guid into a
        // parameter, and the row count is returned so the lambda has a value for LeggiAsync.
        await ambiente.LeggiAsync(async sp =>
        {
            var centri = sp.GetRequiredService<ICentroRepository>();
            var c = (await centri.FindAsync(Identity.From(centro.IdCentro))).ForceGetValue();
            c.SetErp("GESTIONALE");
            await centri.SaveAsync(c);
            return await sp.GetRequiredService<IDbContextAccess>().Context.Database.ExecuteSqlAsync(
                $"INSERT INTO \"TranscodificheErp\" (\"Id\", \"NomeErp\", \"TipoDato\", \"ValoreErp\", \"ValoreDmc\", \"Version\") VALUES ({Guid.NewGuid()}, 'GESTIONALE', 'TipoAlimentazione', 'GAS', 'DIESEL', 1)");
        });
        ambiente.Utente.IsErp = true;
        var erpCliente = Nuovo("ERP");

        // The customer is keyed only by ERP id and version "7", and both come back in the result.
        var cliente = await CreaAggiornaClienteAsync(new CreaModificaClienteCommand
        {
            CodiceCentro = centro.CodiceCentro, Identificativo = new Identificativo { ErpId = erpCliente, ErpVersion = "7" },
            ClienteB2B = new AnagraficaClienteB2B { RagioneSociale = "Trasporti Srl", PartitaIva = "01234567890", Email = "info@trasporti.it" }
        });
        Assert.Empty(cliente.Messaggi);
        Assert.Equal((OperazioneEffettuata.Creazione, erpCliente, "7"), (cliente.Risultato.OperazioneEffettuata, cliente.Risultato.Identificativo.ErpId, cliente.Risultato.Identificativo.ErpVersion));

        // The ERP sends "gas" in lower case and DIESEL is stored, so the transcoding lookup
        // ignores case.
        var veicolo = await CreaAggiornaVeicoloAsync(VeicoloEsterno(centro.CodiceCentro, new Identificativo { ErpId = Nuovo("ERPV"), ErpVersion = "2" },
            new Identificativo { ErpId = erpCliente }, Nuovo("T"), "gas"));
        Assert.Empty(veicolo.Messaggi);
        var id = Guid.Parse(veicolo.Risultato.Identificativo.DmcId);
        Assert.Equal("DIESEL", (await ambiente.EseguiAsync<IVeicoloQueryService, Maybe<VeicoloDmcQueryModel>>(s => s.DatiVeicolo(id))).Risultato.ForceGetValue().Alimentazione);

        // Same ERP id with version "1" against the stored "2" is refused, and the stored ERP
        // version stays "2".
        var vecchia = VeicoloEsterno(centro.CodiceCentro, new Identificativo { ErpId = veicolo.Risultato.Identificativo.ErpId, ErpVersion = "1" },
            new Identificativo { ErpId = erpCliente }, Nuovo("T"), "gas");
        Assert.Equal(OperazioneEffettuata.ControlloVersioneFallito, (await CreaAggiornaVeicoloAsync(vecchia)).Risultato.OperazioneEffettuata);
        Assert.Equal("2", (await ambiente.EseguiAsync<IVeicoloQueryService, RiepilogoChiaviQueryModel>(s => s.ChiaviVeicoloAsync(id))).Risultato.ErpVersion);
    }

    // The mistakes the maintenance jobs check for (unknown ids, missing contacts, a plate in use, no centre) come back as messages.
    [Fact]
    public async Task La_manutenzione_di_clienti_e_veicoli_segnala_gli_errori_di_input()
    {
        await ambiente.CreaCentroAsync();
        var idCliente = await CreaClienteB2CAsync("Verdi");
        var targa = Nuovo("V");
        await CreaVeicoloAsync(idCliente, targa);
        // A second vehicle of the same customer, used below to collide with the first plate.
        var idAltroVeicolo = await CreaVeicoloAsync(idCliente, Nuovo("V"));

        // Modifying a customer id that does not exist yields DMCAS-10.
        Assert.Equal("DMCAS-10", Codici(await ambiente.EseguiAsync<IClienteCommandService>(s => s.ModificaClienteB2CAsync(new ModificaClienteB2CCommand
        {
            Id = Guid.NewGuid(), Cognome = "Verdi", Email = "anna@verdi.it"
        }))));
        // Creation with neither email nor mobile yields CL-01, the same code the CRM sync returns.
        Assert.Equal("CL-01", Codici((await ambiente.EseguiAsync<IClienteCommandService, Guid>(s => s.CreaClienteB2CAsync(new CreaClienteB2CCommand { Cognome = "Senza recapiti" }))).Messaggi));
        // A vehicle for a non-existent customer also yields DMCAS-10.
        Assert.Equal("DMCAS-10", Codici((await ambiente.EseguiAsync<IVeicoloCommandService, Guid>(s => s.CreaVeicoloAsync(new CreaVeicoloCommand
        {
            IdCliente = Guid.NewGuid(), Targa = Nuovo("V"), Tipo = "A", BulloneAntifurto = "-", ConsumoPneumaticiFreni = 1
        }))).Messaggi));
        // The plain modify reports a plate in use as VE-01, whereas the duplicate-check variant
        // returned Modificato false.
        Assert.Equal("VE-01", Codici(await ambiente.EseguiAsync<IVeicoloCommandService>(s => s.ModificaVeicoloAsync(new ModificaVeicoloCommand
        {
            Id = idAltroVeicolo, IdCliente = idCliente, Targa = targa, Tipo = "A", BulloneAntifurto = "-", ConsumoPneumaticiFreni = 1
        }))));
        // Changing the owner of an unknown vehicle yields DMCAS-12.
        Assert.Equal("DMCAS-12", Codici(await ambiente.EseguiAsync<IVeicoloCommandService>(s => s.CambiaProprietarioAsync(new CambiaProprietarioVeicoloCommand(Guid.NewGuid(), idCliente)))));
        // A quick modify with random work order and customer ids yields DMCAS-10.
        Assert.Equal("DMCAS-10", Codici(await ambiente.EseguiAsync<IClienteVeicoloCommandService>(s => s.ModificaClienteVeicoloB2CAsync(new ModificaClienteVeicoloB2CCommand(
            Guid.NewGuid(), Guid.NewGuid(), Guid.Empty, "Mario", "Rossi", "3331234567", null, Nuovo("Q"), "A", null, null, null, null, null, null, null, null,
            Array.Empty<ModificaConfigurazioneNotificaSmsCommand>())))));

        // Clearing the user's centre comes after every other call in this test, so the earlier
        // calls still run with a centre. The list then fails with DMCAS-23 first and a null
        // Risultato.
        ambiente.Utente.CodiceCentro = null;
        var lista = await ambiente.EseguiAsync<IClienteQueryService, PagedQueryResult<ListaClientiQueryModel>>(s => s.ListaClientiAsync(new ListaClientiQueryParameters()));
        Assert.StartsWith("DMCAS-23", Codici(lista.Messaggi));
        Assert.Null(lista.Risultato);
    }
}

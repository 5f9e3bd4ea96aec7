/*
 * Exercises sign-in, back-office users, properties, centres and their configuration, staff, lifts
 * and signature devices against the database shared by the CollezioneDatabase collection. Each
 * test creates its own centre with ambiente.CreaCentroAsync and builds unique codes and usernames
 * with Nuovo, so tests on the shared data don't collide. Changes go through command services,
 * whose returned validation messages are asserted empty for success or equal to exact codes.
 * Results are then read back through query services via Esegui, or straight from repositories via
 * ambiente.LeggiAsync. Several tests expect every call to act on the centre created most recently,
 * and some set state on ambiente (Configurazione keys, Utente.CodiceCentro) before a call.
 */
using System.Security.Claims;
using ExternalAuthenticationService;
using Microsoft.Extensions.DependencyInjection;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.Application.Services.AuthServices;
using Priberex.DmcPlus.Application.Services.CommandServices;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.Application.Services.QueryServices;
using Priberex.DmcPlus.Application.Services.SecurityServices;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Factories;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Priberex.DmcPlus.CentroServizi.Domain.Services;
using Priberex.DmcPlus.Infrastructure.Security;
using Xunit;

namespace Priberex.DmcPlus.Tests;

/// <summary>Sign-in, users, properties, centres, their configuration, staff, lifts and signature devices.</summary>
[Collection(CollezioneDatabase.Nome)]
public class AccessoEOrganizzazioneTests
{
    /// <summary>
    /// The environment shared by the collection; what a test writes into its Configurazione or
    /// Utente stays there for later calls.
    /// </summary>
    private readonly AmbienteDiProva ambiente;

    public AccessoEOrganizzazioneTests(AmbienteDiProva ambiente) => this.ambiente = ambiente;

    /// <summary>
    /// The "N" format gives 32 hex digits with no hyphens, and [..8] keeps the first eight, so
    /// Nuovo("erp") is "erp" followed by 8 hex digits, 11 characters in all; a fresh value on each
    /// call keeps codes unique across runs on the same database.
    /// </summary>
    private static string Nuovo(string prefisso) => prefisso + Guid.NewGuid().ToString("N")[..8];

    /// <summary>
    /// Gives the value of the first claim of the given type, or null when the claims are null or
    /// none matches.
    /// </summary>
    private static string? Claim(IEnumerable<Claim>? claims, string tipo) => claims?.FirstOrDefault(c => c.Type == tipo)?.Value;

    /// <summary>
    /// Keeps only the codes, so a test can compare the exact sequence of messages, order and count
    /// included.
    /// </summary>
    private static IEnumerable<string> Codici(IEnumerable<DddInfrastructure.Validation.Message> messaggi) => messaggi.Select(m => m.Code);

    /// <summary>
    /// Passes both type arguments through explicitly, fixing the result type (often a tuple or a
    /// Maybe) read later from Risultato.
    /// </summary>
    private Task<Esito<TR>> Esegui<TS, TR>(Func<TS, Task<TR>> chiamata) where TS : notnull => ambiente.EseguiAsync(chiamata);

    // API-user sign-in

    private Task PreparaUtenteApiAsync(string username, string password, Guid idCentro, bool abilitato = true) => ambiente.LeggiAsync(async sp =>
    {
        // ForceGetValue expects the centre to exist; callers pass the id of a centre they have
        // just created.
        var centro = (await sp.GetRequiredService<ICentroRepository>().FindAsync(Identity.From(idCentro))).ForceGetValue();
        // The factory receives the hash of the password rather than the password, so sign-in has
        // to match the typed password against that hash.
        var utente = sp.GetRequiredService<IUtenteApiFactory>().CreaUtenteErp(Username.Parse(username), "Gestionale",
            sp.GetRequiredService<IHashingService>().Hash(password), Email.From("erp@officina.it"), centro);
        // A new user starts enabled, so a single call to ModificaAbilitazione leaves it disabled;
        // the disabled case in the test below depends on this.
        if (!abilitato)
            utente.ModificaAbilitazione();
        await sp.GetRequiredService<IUtenteApiRepository>().SaveAsync(utente);
        // The value only gives the lambda a result for LeggiAsync; callers await the Task and
        // ignore it.
        return true;
    });

    [Fact]
    public async Task Un_utente_api_abilitato_con_la_password_giusta_riceve_i_claims_del_suo_centro()
    {
        var centro = await ambiente.CreaCentroAsync();
        var username = Nuovo("erp");
        await PreparaUtenteApiAsync(username, "Segreta1", centro.IdCentro);

        // The username is sent in upper case, yet sign-in succeeds, so the lookup ignores case for
        // usernames.
        var (claims, centri) = (await Esegui<AuthenticationSecurityService, (IEnumerable<Claim>, IEnumerable<CentroUtenteEsterno>)>(
            s => s.TryAuthenticateUserAsync(username.ToUpperInvariant(), "Segreta1"))).Risultato;

        // The Name claim equals the stored lower-case username, not the upper-case input, so it
        // comes from the stored user.
        Assert.Equal(username, Claim(claims, ClaimTypes.Name));
        Assert.Equal(centro.IdCentro.ToString(), Claim(claims, ClaimBuilder.IdCentro));
        Assert.Equal(ClaimBuilder.RuoloErp, Claim(claims, ClaimTypes.Role));
        // An API user gets the centre only through its claims; the list of external centres stays
        // empty.
        Assert.Empty(centri);
    }

    [Fact]
    public async Task Un_utente_api_sconosciuto_disabilitato_o_con_la_password_sbagliata_non_riceve_claims()
    {
        var centro = await ambiente.CreaCentroAsync();
        var abilitato = Nuovo("erp");
        var disabilitato = Nuovo("erp");
        await PreparaUtenteApiAsync(abilitato, "Segreta1", centro.IdCentro);
        await PreparaUtenteApiAsync(disabilitato, "Segreta1", centro.IdCentro, abilitato: false);

        // Three failures: the right password in a different case (passwords are compared with
        // case), a disabled user, and a username that was never created.
        foreach (var (username, password) in new[] { (abilitato, "segreta1"), (disabilitato, "Segreta1"), (Nuovo("nessuno"), "Segreta1") })
        {
            var (claims, _) = (await Esegui<AuthenticationSecurityService, (IEnumerable<Claim>, IEnumerable<CentroUtenteEsterno>)>(
                s => s.TryAuthenticateUserAsync(username, password))).Risultato;
            Assert.Null(claims);
        }
    }

    // External sign-in against the stand-in server

    private async Task<(IEnumerable<Claim>? Claims, IEnumerable<CentroUtenteEsterno>? Centri)> AccessoEsternoAsync<TS>(
        IEnumerable<SignInUser> utenti, Func<TS, Task<(IEnumerable<Claim>?, IEnumerable<CentroUtenteEsterno>?)>> chiamata) where TS : notnull
    {
        // The server is disposed when this method returns, after the call has finished.
        using var server = new SignInServer(utenti);
        // The three keys are written before the call so the service reads this server's address
        // and paths when it runs.
        ambiente.Configurazione["ExternalAuthenticationService:BaseAddress"] = server.Start();
        ambiente.Configurazione["ExternalAuthenticationService:AuthMethod:Uri"] = SignInServer.AuthPath;
        ambiente.Configurazione["ExternalAuthenticationService:GetInfoMethod:Uri"] = SignInServer.InfoPath;
        return (await ambiente.EseguiAsync(chiamata)).Risultato;
    }

    /// <summary>
    /// The four combinations of which external service class is used and whether the password or
    /// the chosen centre code is sent.
    /// </summary>
    public static TheoryData<bool, bool> VariantiAccessoEsterno => new() { { false, false }, { false, true }, { true, false }, { true, true } };

    [Theory]
    [MemberData(nameof(VariantiAccessoEsterno))]
    public async Task L_accesso_esterno_da_i_claims_del_centro_scelto_col_suo_primo_addetto(bool braranix, bool senzaPassword)
    {
        var primo = await ambiente.CreaCentroAsync();
        var scelto = await ambiente.CreaCentroAsync();
        // The user is linked to three centres; the third code matches no centre in the database
        // and is left out of the result.
        var utente = new SignInUser(Nuovo("mario"), "pw", "CONSULENTE",
            new[] { new SignInCentre(primo.CodiceCentro, "Officina Uno"), new SignInCentre(scelto.CodiceCentro, "Officina Due"), new SignInCentre("CNESSUNO", "Altrove") });

        // The first value selects the external service class; the second chooses between sign-in
        // with password and TryGetUserClaimsAsync, which names the chosen centre instead of a
        // password.
        var (claims, centri) = (braranix, senzaPassword) switch
        {
            (false, false) => await AccessoEsternoAsync<ExternalAuthenticationSecurityService>(new[] { utente }, s => s.TryAuthenticateUserAsync(utente.Username, "pw")),
            (false, true) => await AccessoEsternoAsync<ExternalAuthenticationSecurityService>(new[] { utente }, s => s.TryGetUserClaimsAsync(utente.Username, scelto.CodiceCentro)),
            (true, false) => await AccessoEsternoAsync<BraranixFranceExternalAuthenticationSecurityService>(new[] { utente }, s => s.TryAuthenticateUserAsync(utente.Username, "pw")),
            (true, true) => await AccessoEsternoAsync<BraranixFranceExternalAuthenticationSecurityService>(new[] { utente }, s => s.TryGetUserClaimsAsync(utente.Username, scelto.CodiceCentro))
        };

        // Without a choice the first centre the service names is used; its code, staff member and the user's profile go in the claims.
        var atteso = senzaPassword ? scelto : primo;
        Assert.Equal(atteso.CodiceCentro, Claim(claims, ClaimBuilder.CodiceCentro));
        // IdAddettoIniziale is the staff member created with the centre, so the claims name that
        // member.
        Assert.Equal(atteso.IdAddettoIniziale.ToString(), Claim(claims, ClaimBuilder.IdAddetto));
        Assert.Equal("CONSULENTE", Claim(claims, ClaimBuilder.Profilo));
        // Only the two centres known locally come back, in the order the server lists them.
        Assert.Equal(new[] { "Officina Uno", "Officina Due" }, centri!.Select(c => c.RagioneSociale));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public async Task L_accesso_esterno_fallisce_con_password_sbagliata_utente_sconosciuto_o_nessun_centro_noto(bool braranix)
    {
        var centro = await ambiente.CreaCentroAsync();
        // One user knows a real centre; the other is linked only to a code that matches no centre.
        var utenti = new[]
        {
            new SignInUser("noto", "pw", "AMMINISTRATORE", new[] { new SignInCentre(centro.CodiceCentro, "Officina") }),
            new SignInUser("senzacentri", "pw", "AMMINISTRATORE", new[] { new SignInCentre("CNESSUNO", "Altrove") })
        };
        // Wrong password, unknown username, and a user with no known centre; all three must fail.
        foreach (var (username, password) in new[] { ("noto", "sbagliata"), ("ignoto", "pw"), ("senzacentri", "pw") })
        {
            var (claims, centri) = braranix
                ? await AccessoEsternoAsync<BraranixFranceExternalAuthenticationSecurityService>(utenti, s => s.TryAuthenticateUserAsync(username, password))
                : await AccessoEsternoAsync<ExternalAuthenticationSecurityService>(utenti, s => s.TryAuthenticateUserAsync(username, password));
            Assert.Null(claims);
            // On failure the claims are null but the centre list is empty, not null.
            Assert.Empty(centri!);
        }
    }

    // Back-office users

    private static CreaUtenteCommand NuovoUtente(string username, Guid idCentro, string conferma = "Segreta1") =>
        new("Mario Rossi", "mario.rossi@officina.it", username, "Segreta1", conferma, "CONSULENTE", new List<Guid> { idCentro });

    /// <summary>
    /// Searches by username and keeps the exact match; SingleOrDefault returns null when the user
    /// is absent and throws if two users share the username.
    /// </summary>
    private async Task<ListaUtentiQueryModel?> UtenteInListaAsync(string username) =>
        (await Esegui<IUtenteQueryService, PagedQueryResult<ListaUtentiQueryModel>>(s => s.ListaUtentiAsync(new ListaUtentiQueryParameters { SearchText = username })))
        .Risultato.Items.SingleOrDefault(u => u.Username == username);

    [Fact]
    public async Task Un_utente_creato_accede_con_la_sua_password_e_ne_legge_i_centri()
    {
        var centro = await ambiente.CreaCentroAsync();
        var username = Nuovo("utente");
        // No validation messages means the user was created.
        Assert.Empty(await ambiente.EseguiAsync<IUtenteCommandService>(s => s.CreaUtenteAsync(NuovoUtente(username, centro.IdCentro))));

        // The three sign-in methods read the same user: claims with a success flag, claims plus
        // centre data, and profile data without a password.
        var (claims, autenticato) = (await Esegui<IUtenteAuthService, (IEnumerable<Claim>, bool)>(s => s.TryAuthenticateUserAsync(username, "Segreta1"))).Risultato;
        Assert.True(autenticato);
        Assert.Equal(centro.IdCentro.ToString(), Claim(claims, ClaimBuilder.IdCentro));
        Assert.Equal("CONSULENTE", Claim(claims, ClaimBuilder.Profilo));

        var (dati, accesso) = (await Esegui<IUtenteAuthService, (Maybe<UtenteCentriQueryModel>, bool)>(s => s.TryAuthenticateUserAndGetDataAsync(username, "Segreta1"))).Risultato;
        Assert.True(accesso);
        // The user was created with one centre, so DatiCentri has exactly one entry, carrying that
        // centre's code.
        Assert.Equal(centro.CodiceCentro, Assert.Single(dati.ForceGetValue().DatiCentri).Codice);

        var profilo = (await Esegui<IUtenteAuthService, Maybe<UtenteCentriQueryModel>>(s => s.TryGetUserInfoAsync(username))).Risultato;
        Assert.Equal("CONSULENTE", profilo.ForceGetValue().Profilo);
    }

    [Fact]
    public async Task Un_utente_con_la_password_sbagliata_o_sconosciuto_non_accede()
    {
        var centro = await ambiente.CreaCentroAsync();
        var username = Nuovo("utente");
        Assert.Empty(await ambiente.EseguiAsync<IUtenteCommandService>(s => s.CreaUtenteAsync(NuovoUtente(username, centro.IdCentro))));

        // Only the case of the first letter differs from the stored password, and sign-in still
        // fails.
        Assert.False((await Esegui<IUtenteAuthService, (IEnumerable<Claim>, bool)>(s => s.TryAuthenticateUserAsync(username, "segreta1"))).Risultato.Item2);
        Assert.False((await Esegui<IUtenteAuthService, (Maybe<UtenteCentriQueryModel>, bool)>(s => s.TryAuthenticateUserAndGetDataAsync(username, "x"))).Risultato.Item2);
        Assert.False((await Esegui<IUtenteAuthService, (IEnumerable<Claim>, bool)>(s => s.TryAuthenticateUserAsync(Nuovo("nessuno"), "Segreta1"))).Risultato.Item2);
        // For an unknown user no exception is thrown; the result is Nothing.
        Assert.True((await Esegui<IUtenteAuthService, Maybe<UtenteCentriQueryModel>>(s => s.TryGetUserInfoAsync(Nuovo("nessuno")))).Risultato.IsNothing);
    }

    [Fact]
    public async Task Un_utente_creato_compare_nella_lista_si_modifica_e_si_elimina()
    {
        var centro = await ambiente.CreaCentroAsync();
        var username = Nuovo("utente");
        Assert.Empty(await ambiente.EseguiAsync<IUtenteCommandService>(s => s.CreaUtenteAsync(NuovoUtente(username, centro.IdCentro))));
        var creato = await UtenteInListaAsync(username);
        // A new user is enabled, and Denominazione holds the name from the command.
        Assert.Equal(("Mario Rossi", true), (creato!.Denominazione, creato.Abilitato));

        // A blank password keeps the stored one; the account is disabled, so it no longer signs in.
        Assert.Empty(await ambiente.EseguiAsync<IUtenteCommandService>(s => s.ModificaUtenteAsync(new ModificaUtenteCommand(
            creato.Id, "Maria Bianchi", "maria@officina.it", username, "", "", "AMMINISTRATORE", new List<Guid> { centro.IdCentro }, false))));
        // The profile was sent as a code in upper case but the list shows "Amministratore", so the
        // list gives a display text for the profile.
        Assert.Equal(new ListaUtentiQueryModel(creato.Id, "Maria Bianchi", username, "maria@officina.it", "Amministratore", false),
            await UtenteInListaAsync(username));
        // The stored password still works in principle, but the account is disabled, so sign-in
        // fails.
        Assert.False((await Esegui<IUtenteAuthService, (IEnumerable<Claim>, bool)>(s => s.TryAuthenticateUserAsync(username, "Segreta1"))).Risultato.Item2);

        Assert.Empty(await ambiente.EseguiAsync<IUtenteCommandService>(s => s.EliminaUtenteAsync(new EliminaUtenteCommand(creato.Id))));
        // After deletion the search finds no exact match and returns null.
        Assert.Null(await UtenteInListaAsync(username));
    }

    [Fact]
    public async Task Le_password_diverse_e_gli_utenti_sconosciuti_danno_i_messaggi_di_validazione()
    {
        var centro = await ambiente.CreaCentroAsync();
        var username = Nuovo("utente");
        // A confirmation that differs from the password gives a single code, and no user is
        // stored.
        Assert.Equal(new[] { "DMCAS-43" }, Codici(await ambiente.EseguiAsync<IUtenteCommandService>(s => s.CreaUtenteAsync(NuovoUtente(username, centro.IdCentro, conferma: "Altra")))));
        Assert.Null(await UtenteInListaAsync(username));
        // The with expression changes only Email; an address with no domain gives one code, and
        // again nothing is stored.
        Assert.Equal(new[] { "DMCAS-44" }, Codici(await ambiente.EseguiAsync<IUtenteCommandService>(s => s.CreaUtenteAsync(NuovoUtente(username, centro.IdCentro) with { Email = "mario.rossi" }))));
        Assert.Null(await UtenteInListaAsync(username));
        Assert.Empty(await ambiente.EseguiAsync<IUtenteCommandService>(s => s.CreaUtenteAsync(NuovoUtente(username, centro.IdCentro))));
        var creato = await UtenteInListaAsync(username);
        // On modification an empty email gives the same code as an invalid one.
        Assert.Equal(new[] { "DMCAS-44" }, Codici(await ambiente.EseguiAsync<IUtenteCommandService>(s => s.ModificaUtenteAsync(new ModificaUtenteCommand(
            creato!.Id, "Mario Rossi", "", username, "", "", "CONSULENTE", new List<Guid> { centro.IdCentro }, true)))));

        var ignoto = Guid.NewGuid();
        // For an unknown id, modification and deletion both return only the same code, even though
        // the centre list here is empty.
        Assert.Equal(new[] { "DMCAS-42" }, Codici(await ambiente.EseguiAsync<IUtenteCommandService>(s => s.ModificaUtenteAsync(new ModificaUtenteCommand(
            ignoto, "X", "x@officina.it", username, "", "", "CONSULENTE", new List<Guid>(), true)))));
        Assert.Equal(new[] { "DMCAS-42" }, Codici(await ambiente.EseguiAsync<IUtenteCommandService>(s => s.EliminaUtenteAsync(new EliminaUtenteCommand(ignoto)))));
    }

    // Properties

    [Fact]
    public async Task Una_proprieta_creata_si_modifica_e_compare_in_lista_e_nel_menu()
    {
        var codice = Nuovo("P");
        // The code is unique thanks to Nuovo, so the search for it below finds exactly this
        // property.
        Assert.Empty(await ambiente.EseguiAsync<IProprietaCommandService>(s => s.CreaProprietaAsync(new CreaProprietaCommand { CodiceProprieta = codice, RagioneSociale = "Rossi Srl", PartitaIva = "01234567890" })));
        var lista = await Esegui<IProprietaQueryService, PagedQueryResult<ListaProprietaQueryModel>>(s => s.ListaAddettiAsync(new ListaProprietaQueryParameters { SearchText = codice }));
        var creata = Assert.Single(lista.Risultato.Items);

        // The code stays the same while the company name and VAT number change.
        Assert.Empty(await ambiente.EseguiAsync<IProprietaCommandService>(s => s.ModificaProprietaAsync(new ModificaProprietaCommand { Id = creata.Id, CodiceProprieta = codice, RagioneSociale = "Rossi Spa", PartitaIva = "09876543210" })));

        lista = await Esegui<IProprietaQueryService, PagedQueryResult<ListaProprietaQueryModel>>(s => s.ListaAddettiAsync(new ListaProprietaQueryParameters { SearchText = codice }));
        // Record equality compares the id, code, name and VAT number at once.
        Assert.Equal(new ListaProprietaQueryModel(creata.Id, codice, "Rossi Spa", "09876543210"), Assert.Single(lista.Risultato.Items));
        var menu = await Esegui<IProprietaQueryService, Dictionary<Guid, string>>(s => s.DropDownProprietaAsync());
        // Contains is used because the menu text may hold more than the company name.
        Assert.Contains("Rossi Spa", menu.Risultato[creata.Id]);
    }

    // Centres

    [Fact]
    public async Task Un_centro_creato_ha_configurazione_modelli_servizi_e_primo_addetto_si_modifica_e_compare_in_lista_e_nel_menu()
    {
        var centro = await ambiente.CreaCentroAsync();

        // Creating a centre also creates its configuration, so the current centre has one right
        // away.
        var configurazione = (await Esegui<IConfigurazioneCentroQueryService, Maybe<DettaglioConfigurazioneCentro>>(s => s.DettaglioConfigurazioneCentroCorrenteAsync())).Risultato;
        Assert.True(configurazione.IsNothing == false);
        var addetti = (await Esegui<IAddettoQueryService, PagedQueryResult<ListaAddettiQueryModel>>(s => s.ListaAddettiAsync(new ListaAddettiQueryParameters()))).Risultato.Items;
        // The new centre's staff list holds exactly one member, the one created with it.
        Assert.Equal(("Addetto", "Accettatore"), addetti.Select(a => (a.Nome, a.Cognome)).Single());
        // A services template is also stored for the new centre.
        Assert.True(await ambiente.LeggiAsync(async sp => (await sp.GetRequiredService<ITemplateModelliServiziRepository>()
            .FindPerCentroAsync((await sp.GetRequiredService<ICentroRepository>().FindAsync(Identity.From(centro.IdCentro))).ForceGetValue())).IsNothing == false));

        var modifica = ModificaCentro(centro, "Officina Nuova");
        Assert.Empty(await ambiente.EseguiAsync<ICentroCommandService>(s => s.ModificaCentroAsync(modifica)));

        var lista = await Esegui<ICentroQueryService, PagedQueryResult<ListaCentriQueryModel>>(s => s.ListCentriAsync(new ListaCentriQueryParameters { SearchText = centro.CodiceCentro }));
        var elencato = Assert.Single(lista.Risultato.Items);
        // The id stays the same and only the name changes.
        Assert.Equal((centro.IdCentro, "Officina Nuova"), (elencato.Id, elencato.Nome));
        var menu = await Esegui<ICentroQueryService, Dictionary<Guid, string>>(s => s.DropDownCentriAsync());
        Assert.Contains("Officina Nuova", menu.Risultato[centro.IdCentro]);
    }

    /// <summary>
    /// Every field except the name and the flag is fixed; because the flag defaults to false, a
    /// plain call also switches a centre back from the light version.
    /// </summary>
    private static ModificaCentroCommand ModificaCentro(CentroDiProva centro, string nome, bool usaVersioneLight = false) => new()
    {
        Id = centro.IdCentro, CodiceProprieta = centro.CodiceProprieta, CodiceCentro = centro.CodiceCentro, NomeCentro = nome,
        Email = "centro@officina.it", Indirizzo = "Via Verdi", NumeroCivico = "2", Cap = "20100", Localita = "Milano",
        Comune = "Milano", Provincia = "MI", Nazione = "IT", UsaVersioneLight = usaVersioneLight
    };

    [Fact]
    public async Task Il_passaggio_del_centro_alla_versione_light_e_ritorno_sposta_le_sue_schede_aperte()
    {
        var centro = await ambiente.CreaCentroAsync();
        // Nuovo("T") is "T" plus 8 hex digits; [..7] keeps 7 characters and they are upper-cased
        // to make the plate.
        var veicolo = await ambiente.EseguiAsync<IClienteVeicoloCommandService, Guid>(s => s.CreaClienteVeicoloB2CAsync(
            new CreaClienteVeicoloB2CCommand("Mario", "Rossi", "3331234567", "mario.rossi@posta.it", Nuovo("T")[..7].ToUpperInvariant(), "A", null,
                "Fiat", "Panda", 10000, null, null, null)));
        // Opens a work card for the new vehicle in the current centre.
        var scheda = await ambiente.EseguiAsync<ISchedaDiLavoroCommandService, Guid>(s =>
            s.CreaSchedaDiLavoroAsync(new CreaSchedaDiLavoroDaVeicoloCommand { IdVeicolo = veicolo.Risultato }));
        // Reads the card again from the repository each time, so each assertion sees the stored
        // state after the latest command.
        Task<(bool, string)> StatoSchedaAsync() => ambiente.LeggiAsync(async sp =>
        {
            var s = (await sp.GetRequiredService<ISchedaDiLavoroRepository>().FindAsync(Identity.From(scheda.Risultato))).ForceGetValue();
            return (s.VersioneLight, s.Stato.Codice);
        });
        // A new card is in the standard version and in state Inserita.
        Assert.Equal((false, StatoSchedaDiLavoro.Inserita.Codice), await StatoSchedaAsync());

        Assert.Empty(await ambiente.EseguiAsync<ICentroCommandService>(s => s.ModificaCentroAsync(ModificaCentro(centro, "Officina", usaVersioneLight: true))));
        // Switching the centre to light marks the open card as light and moves it to DaFare.
        Assert.Equal((true, StatoSchedaDiLavoro.DaFare.Codice), await StatoSchedaAsync());

        Assert.Empty(await ambiente.EseguiAsync<ICentroCommandService>(s => s.ModificaCentroAsync(ModificaCentro(centro, "Officina"))));
        // Switching back restores both the flag and the Inserita state.
        Assert.Equal((false, StatoSchedaDiLavoro.Inserita.Codice), await StatoSchedaAsync());
    }

    [Fact]
    public async Task Un_centro_o_una_proprieta_sconosciuti_danno_i_messaggi_di_validazione()
    {
        var centro = await ambiente.CreaCentroAsync();
        // The with expression changes one field of the test centre: an unknown id gives one code,
        // an unknown property code gives another.
        Assert.Equal(new[] { "DMCAS-34" }, Codici(await ambiente.EseguiAsync<ICentroCommandService>(s => s.ModificaCentroAsync(ModificaCentro(centro with { IdCentro = Guid.NewGuid() }, "X")))));
        Assert.Equal(new[] { "DMCAS-33" }, Codici(await ambiente.EseguiAsync<ICentroCommandService>(s => s.ModificaCentroAsync(ModificaCentro(centro with { CodiceProprieta = "PNESSUNA" }, "X")))));
        // Modifying a property with an unknown id gives its own code.
        Assert.Equal(new[] { "DMCAS-32" }, Codici(await ambiente.EseguiAsync<IProprietaCommandService>(s => s.ModificaProprietaAsync(new ModificaProprietaCommand
        {
            Id = Guid.NewGuid(), CodiceProprieta = "PX", RagioneSociale = "X", PartitaIva = "01234567890"
        }))));

        // With the user's centre code set to an unknown value, creating a lift gives a validation
        // code instead of throwing.
        ambiente.Utente.CodiceCentro = "CNESSUNO";
        Assert.Equal(new[] { "DMCAS-22" }, Codici(await ambiente.EseguiAsync<IPonteCommandService>(s => s.CreaPonteAsync(new CreaPonteCommand { Nome = "Ponte" }))));
        ambiente.Utente.CodiceCentro = null;
        // With no centre code, the staff menu query reports its code in Messaggi, next to the
        // Risultato of the Esito.
        Assert.Equal(new[] { "DMCAS-23" }, Codici((await Esegui<IAddettoQueryService, Dictionary<Guid, string>>(s => s.DropDownAddettiAsync())).Messaggi));
    }

    // Centre configuration

    private Task<(Guid Standard, Guid Light)> IdTemplateAsync() => ambiente.LeggiAsync(async sp =>
    {
        // The system configuration holds the ids of the default and the light template.
        var sistema = (await sp.GetRequiredService<IConfigurazioneSistemaRepository>().ConfigurazioneSistemaAsync()).ForceGetValue();
        return (sistema.IdTemplateMasterCheckPredefinito.Value, sistema.IdTemplateMasterCheckVersioneLight.Value);
    });

    private Task<Guid[]> TemplateUtilizzatiAsync(Guid idCentro) => ambiente.LeggiAsync(async sp =>
    {
        var centro = (await sp.GetRequiredService<ICentroRepository>().FindAsync(Identity.From(idCentro))).ForceGetValue();
        var configurazione = (await sp.GetRequiredService<IConfigurazioneCentroRepository>().ConfigurazioneCentroAsync(centro)).ForceGetValue();
        // The ids of the templates this centre currently uses.
        return configurazione.IdsTemplateMasterCheckUtilizzati.Select(i => i.Value).ToArray();
    });

    [Fact]
    public async Task La_configurazione_del_centro_si_modifica_e_si_legge()
    {
        await ambiente.CreaCentroAsync();
        var dettaglio = (await Esegui<IConfigurazioneCentroQueryService, Maybe<DettaglioConfigurazioneCentro>>(s => s.DettaglioConfigurazioneCentroCorrenteAsync())).Risultato.ForceGetValue();
        var (_, light) = await IdTemplateAsync();

        // The second argument selects the light template, the next two set 3 past and 7 future
        // days, and the list holds one SMS notification setting.
        Assert.Empty(await ambiente.EseguiAsync<IConfigurazioneCentroCommandService>(s => s.ModificaConfigurazioneAsync(new ModificaConfigurazioneCentroCommand(
            dettaglio.Id, light, 3, 7, true, true, false, false, false, false, false, false, false, false, true, true,
            new[] { new ModificaConfigurazioneNotificaSmsCommand("ATL", "Auto pronta: [Targa]", true, 0, null, null) }))));

        var modificato = (await Esegui<IConfigurazioneCentroQueryService, Maybe<DettaglioConfigurazioneCentro>>(s => s.DettaglioConfigurazioneCentroCorrenteAsync())).Risultato.ForceGetValue();
        // The template id, both day counts and the hide-prices flag read back as sent.
        Assert.Equal((light, 3, 7, true), (modificato.IdTemplateMasterCheck, modificato.NumeroGiorniPassati, modificato.NumeroGiorniFuturi, modificato.NascondiPrezziNelMasterCheck));
        var configurazione = (await Esegui<IConfigurazioneCentroQueryService, ConfigurazioneCentroQueryModel>(s => s.ConfigurazioneCentroCorrenteAsync())).Risultato;
        // This query returns five of the configuration flags; the expected values come from the
        // command above.
        Assert.Equal(new ConfigurazioneCentroQueryModel(true, false, false, true, true), configurazione);
    }

    [Fact]
    public async Task L_uso_di_un_template_master_check_si_commuta_per_il_centro_corrente()
    {
        var centro = await ambiente.CreaCentroAsync();
        var (standard, light) = await IdTemplateAsync();
        // A new centre uses only the default template.
        Assert.Equal(new[] { standard }, await TemplateUtilizzatiAsync(centro.IdCentro));

        // The first toggle adds the light template after the default, and the second removes it
        // again.
        Assert.Empty(await ambiente.EseguiAsync<IConfigurazioneCentroCommandService>(s => s.CommutaUtilizzoTemplateMasterCheckPerCentroCorrenteAsync(new CommutaUtilizzoTemplateMasterCheckPerCentroCommand(light))));
        Assert.Equal(new[] { standard, light }, await TemplateUtilizzatiAsync(centro.IdCentro));
        Assert.Empty(await ambiente.EseguiAsync<IConfigurazioneCentroCommandService>(s => s.CommutaUtilizzoTemplateMasterCheckPerCentroCorrenteAsync(new CommutaUtilizzoTemplateMasterCheckPerCentroCommand(light))));
        Assert.Equal(new[] { standard }, await TemplateUtilizzatiAsync(centro.IdCentro));

        // The default template stays in use; an unknown one is reported.
        Assert.Equal(new[] { "CC-01", "CC-02" }, Codici(await ambiente.EseguiAsync<IConfigurazioneCentroCommandService>(s => s.CommutaUtilizzoTemplateMasterCheckPerCentroCorrenteAsync(new CommutaUtilizzoTemplateMasterCheckPerCentroCommand(standard)))));
        Assert.Equal(new[] { "DMCAS-38" }, Codici(await ambiente.EseguiAsync<IConfigurazioneCentroCommandService>(s => s.CommutaUtilizzoTemplateMasterCheckPerCentroCorrenteAsync(new CommutaUtilizzoTemplateMasterCheckPerCentroCommand(Guid.NewGuid())))));
    }

    // System settings and SMS macros

    [Fact]
    public async Task La_configurazione_di_sistema_e_le_macro_sms_si_leggono()
    {
        var sistema = await Esegui<IConfigurazioneSistemaQueryService, ConfigurazioneSistemaQueryModel>(s => s.ConfigurazioneSistemaAsync());
        // Both system settings are false.
        Assert.Equal(new ConfigurazioneSistemaQueryModel(false, false), sistema.Risultato);
        // Each macro's name set in the pattern of the initial data, "[{0}]".
        var macro = await Esegui<IMacroQueryService, DettaglioMacro[]>(async s => (await s.ListaMacroNotificheSmsAsync()).ToArray());
        // The macros come back in this order, each paired with its description.
        Assert.Equal(new[] { new DettaglioMacro("[TARGA]", "Targa veicolo"), new DettaglioMacro("[LINKMASTERCHECK]", "Link documento MasterCheck") }, macro.Risultato);
    }

    // Staff

    [Fact]
    public async Task Un_addetto_creato_si_modifica_e_compare_in_lista_nei_menu_e_tra_i_disponibili()
    {
        var centro = await ambiente.CreaCentroAsync();
        // Staff are created in the current centre, the one just created.
        Assert.Empty(await ambiente.EseguiAsync<IAddettoCommandService>(s => s.CreaAddettoAsync(new CreaAddettoCommand { Nome = "Luca", Cognome = "Verdi", Ruolo = "A" })));
        // Single picks the new member by name; the centre's initial member has a different name.
        var id = (await Esegui<IAddettoQueryService, PagedQueryResult<ListaAddettiQueryModel>>(s => s.ListaAddettiAsync(new ListaAddettiQueryParameters())))
            .Risultato.Items.Single(a => a.Nome == "Luca").Id;

        Assert.Empty(await ambiente.EseguiAsync<IAddettoCommandService>(s => s.ModificaAddettoAsync(new ModificaAddettoCommand { Id = id, Nome = "Luca", Cognome = "Neri", Ruolo = "T", Stato = "A" })));

        var addetto = (await Esegui<IAddettoQueryService, PagedQueryResult<ListaAddettiQueryModel>>(s => s.ListaAddettiAsync(new ListaAddettiQueryParameters()))).Risultato.Items.Single(a => a.Id == id);
        Assert.Equal("Neri", addetto.Cognome);
        // Both sides are sorted, since a Dictionary's key order is not part of its contract; the
        // menu holds the initial member and the new one.
        Assert.Equal(new[] { centro.IdAddettoIniziale, id }.Order(), (await Esegui<IAddettoQueryService, Dictionary<Guid, string>>(s => s.DropDownAddettiAsync())).Risultato.Keys.Order());
        // After the change to role T, only the modified member is in the technicians menu; the
        // initial member is not.
        Assert.Equal(new[] { id }, (await Esegui<IAddettoQueryService, Dictionary<Guid, string>>(s => s.DropDownAddettiTecniciAsync())).Risultato.Keys);
        var disponibili = (await Esegui<IAddettoQueryService, IEnumerable<DatiAddetto>>(s => s.AddettiDisponibiliCentroCorrenteAsync())).Risultato;
        // The new role code also shows among the available staff of the current centre.
        Assert.Contains(disponibili, a => a.Id == id && a.CodiceRuolo == "T");
    }

    [Fact]
    public async Task Un_addetto_o_un_ponte_di_un_altro_centro_non_si_modificano()
    {
        var altro = await ambiente.CreaCentroAsync();
        // The lift is created in the first centre, which is current at this point.
        Assert.Empty(await ambiente.EseguiAsync<IPonteCommandService>(s => s.CreaPonteAsync(new CreaPonteCommand { Nome = "Ponte" })));
        var idPonte = (await Esegui<IPonteQueryService, Dictionary<Guid, string>>(s => s.DropDownPontiAsync())).Risultato.Single().Key;
        // Creating a second centre makes it the current one, so the following changes are
        // attempted from it.
        await ambiente.CreaCentroAsync();
        // Changing the first centre's initial staff member gives one code.
        Assert.Equal(new[] { "DMCAS-01" }, Codici(await ambiente.EseguiAsync<IAddettoCommandService>(s => s.ModificaAddettoAsync(new ModificaAddettoCommand
        {
            Id = altro.IdAddettoIniziale, Nome = "X", Cognome = "Y", Ruolo = "A", Stato = "A"
        }))));
        // Changing the first centre's lift gives another code.
        Assert.Equal(new[] { "DMCAS-02" }, Codici(await ambiente.EseguiAsync<IPonteCommandService>(s => s.ModificaPonteAsync(new ModificaPonteCommand { Id = idPonte, Nome = "X", Stato = "A" }))));
    }

    // Lifts (create and list: AvvioTests)

    [Fact]
    public async Task Un_ponte_modificato_compare_col_nuovo_nome_nel_menu()
    {
        await ambiente.CreaCentroAsync();
        Assert.Empty(await ambiente.EseguiAsync<IPonteCommandService>(s => s.CreaPonteAsync(new CreaPonteCommand { Nome = "Ponte 1" })));
        // Single works because the fresh centre has only this lift.
        var id = (await Esegui<IPonteQueryService, Dictionary<Guid, string>>(s => s.DropDownPontiAsync())).Risultato.Single().Key;

        // The lift gets a new name and state "I".
        Assert.Empty(await ambiente.EseguiAsync<IPonteCommandService>(s => s.ModificaPonteAsync(new ModificaPonteCommand { Id = id, Nome = "Ponte grande", Stato = "I" })));

        var lista = (await Esegui<IPonteQueryService, PagedQueryResult<ListaPontiQueryModel>>(s => s.ListaPontiAsync(new ListaPontiQueryParameters()))).Risultato.Items;
        // After the change the list still holds the lift, once, under its new name.
        Assert.Equal("Ponte grande", Assert.Single(lista).Nome);
    }

    // Signature-capture devices

    [Fact]
    public async Task Un_dispositivo_di_firma_creato_si_legge_si_modifica_e_si_elimina()
    {
        await ambiente.CreaCentroAsync();
        // Creation returns the new id in Risultato and no messages.
        var creazione = await Esegui<IDispositivoAcquisizioneFirmaCommandService, Guid>(s => s.CreaDispositivoAcquisizioneFirma(new CreaDispositivoAcquisizioneFirmaCommand("Tablet", "1234")));
        Assert.Empty(creazione.Messaggi);
        var id = creazione.Risultato;
        // The detail returns the id, name and code exactly as created.
        Assert.Equal(new DettaglioDispositivoAcquisizioneFirma(id, "Tablet", "1234"),
            (await Esegui<IDispositivoAcquisizioneFirmaQueryService, Maybe<DettaglioDispositivoAcquisizioneFirma>>(s => s.DettaglioDispositivo(id))).Risultato.ForceGetValue());

        Assert.Empty(await ambiente.EseguiAsync<IDispositivoAcquisizioneFirmaCommandService>(s => s.ModificaDispositivoAcquisizioneFirma(new ModificaDispositivoAcquisizioneFirmaCommand(id, "Tablet banco", "5678"))));
        var configurati = (await Esegui<IDispositivoAcquisizioneFirmaQueryService, IEnumerable<DettaglioDispositivoAcquisizioneFirma>>(s => s.DispositiviConfigurati())).Risultato;
        // The centre has only this device, now with the new name and code.
        Assert.Equal(new DettaglioDispositivoAcquisizioneFirma(id, "Tablet banco", "5678"), Assert.Single(configurati));

        Assert.Empty(await ambiente.EseguiAsync<IDispositivoAcquisizioneFirmaCommandService>(s => s.EliminaDispositivoAcquisizioneFirma(new EliminaDispositivoAcquisizioneFirmaCommand(id))));
        Assert.Empty((await Esegui<IDispositivoAcquisizioneFirmaQueryService, IEnumerable<DettaglioDispositivoAcquisizioneFirma>>(s => s.DispositiviConfigurati())).Risultato);
        // After deletion the list is empty and the detail for the id is Nothing.
        Assert.True((await Esegui<IDispositivoAcquisizioneFirmaQueryService, Maybe<DettaglioDispositivoAcquisizioneFirma>>(s => s.DettaglioDispositivo(id))).Risultato.IsNothing);
    }
}

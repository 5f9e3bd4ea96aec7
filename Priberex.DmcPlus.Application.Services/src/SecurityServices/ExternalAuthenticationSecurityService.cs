/*
 * Authenticates users against an external HTTP service and turns the user info it returns into
 * claims plus the list of centers the user can work in. Both public entry points post JSON to a
 * configured endpoint with a Basic Authorization header built from configuration, deserialize the
 * response into ExternalUserInfoOkResult, reject codes "202" and "203", and then call
 * BuildUserClaimsAsync. That method resolves each center code in the response through the center
 * repository, picks the selected center, loads that center's initial addetto and builds the
 * claims. Every failure logs an error and returns null claims with an empty center list, and any
 * exception is caught and turned into the same result.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Priberex.DmcPlus.Infrastructure.Security;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using System.Net.Http.Json;
using System.Security.Claims;
using System.Text;
using System.Text.Json;

namespace Priberex.DmcPlus.Application.Services.SecurityServices;

/// <summary>
/// Holds no state of its own beyond the injected repositories, configuration and logger, so each
/// call builds its own HTTP client and reads configuration again.
/// </summary>
public class ExternalAuthenticationSecurityService : IAuthenticationSecurityService, IExternalAuthenticationSecurityService
{
    private readonly ICentroRepository centroRepository;
    private readonly IAddettoRepository addettoRepository;
    private readonly IConfiguration configuration;
    private readonly ILogger<ExternalAuthenticationSecurityService> logger;

    public ExternalAuthenticationSecurityService(ICentroRepository centroRepository, IAddettoRepository addettoRepository, IConfiguration configuration, ILogger<ExternalAuthenticationSecurityService> logger)
    {
        this.centroRepository = centroRepository;
        this.addettoRepository = addettoRepository;
        this.configuration = configuration;
        this.logger = logger;
    }

    /// <summary>
    /// Checks a username and password against the AuthMethod endpoint. The service's own
    /// credentials go in login/password and the user's go in usernameS/passwordS. On success it
    /// returns claims for the first center found, together with all the centers the user can use.
    /// </summary>
    public async Task<(IEnumerable<Claim>?, IEnumerable<CentroUtenteEsterno>?)> TryAuthenticateUserAsync(string username, string password)
    {
        try
        {
            logger.LogInformation("Tentativo di autenticazione dell'utente {username} con password", username);

            // If the BaseAddress key is missing, new Uri receives null and throws, and the outer
            // catch turns that into a failed result.
            var http = new HttpClient()
            {
                BaseAddress = new Uri(configuration["ExternalAuthenticationService:BaseAddress"])
            };
            using (var httpClient = http)
            {
                // The header value is "Basic " followed by the UTF-8 Base64 of "username:password"
                // from configuration; for example "svc:pw" becomes "Basic c3ZjOnB3".
                httpClient.DefaultRequestHeaders.Add(
                    "Authorization",
                    $"Basic {Base64Encode($"{configuration["ExternalAuthenticationService:BasicAuth:Username"]}:{configuration["ExternalAuthenticationService:BasicAuth:Password"]}")}");

                var authResponse = await httpClient.PostAsJsonAsync(
                    configuration["ExternalAuthenticationService:AuthMethod:Uri"],
                    new
                    {
                        login = configuration["ExternalAuthenticationService:AuthMethod:Login"],
                        password = configuration["ExternalAuthenticationService:AuthMethod:Password"],
                        usernameS = username,
                        passwordS = password
                    });

                // On a non-success status the body is never read, so the reason shown in the log
                // comes only from the status line.
                if (!authResponse.IsSuccessStatusCode)
                {
                    logger.LogError(
                        "Errore durante la richiesta di autenticazione utente {username} al servizio Auth: {statusCode} - {reasonPhrase}",
                        username,
                        authResponse.StatusCode,
                        authResponse.ReasonPhrase);
                    return (null, Enumerable.Empty<CentroUtenteEsterno>());
                }

                var userInfo = await authResponse.Content.ReadAsStringAsync();

                logger.LogDebug(
                    "Informazioni utente {username} fornite dal servizio Auth: {info}",
                    username,
                    userInfo);

                ExternalUserInfoOkResult? externalUserInfoOkResult;
                try
                {
                    // Malformed JSON throws JsonException, which is handled here with its own log
                    // entry instead of falling through to the generic catch.
                    externalUserInfoOkResult = JsonSerializer.Deserialize<ExternalUserInfoOkResult>(userInfo);
                }
                catch (JsonException e)
                {
                    logger.LogError(
                        e,
                        "Errore durante il tentativo di autenticazione utente {username}: impossibile deserializzare le informazioni dell'utente",
                        username);
                    return (null, Enumerable.Empty<CentroUtenteEsterno>());
                }

                // Deserialize returns null when the body is the JSON literal null, which is valid
                // JSON and so does not throw.
                if (externalUserInfoOkResult is null)
                {
                    logger.LogError(
                        "Errore durante il tentativo di autenticazione utente {username}: impossibile deserializzare le informazioni dell'utente",
                        username);
                    return (null, Enumerable.Empty<CentroUtenteEsterno>());
                }

                // Only these two codes count as an unknown user; any other code, including
                // unexpected ones, goes on to claim building.
                if (externalUserInfoOkResult.Code is "202" or "203")
                {
                    logger.LogError(
                        "Errore durante il tentativo di autenticazione utente {username}: utente non trovato sul sistema esterno",
                        username);
                    return (null, Enumerable.Empty<CentroUtenteEsterno>());
                }

                // Passing null as the selected center makes BuildUserClaimsAsync fall back to the
                // first center it resolved.
                var (claims, centriUtenteEsterno) = await BuildUserClaimsAsync(externalUserInfoOkResult, username, null);

                logger.LogInformation("Utente {username} autenticato con successo", username);

                return (claims, centriUtenteEsterno);
            }
        }
        catch (Exception e)
        {
            // Network failures, missing configuration, and exceptions from the repositories or
            // parsing inside BuildUserClaimsAsync all end up here with the same null result.
            logger.LogError(e, "Errore durante il tentativo di autenticazione utente {username}", username);
            return (null, Enumerable.Empty<CentroUtenteEsterno>());
        }
    }

    /// <summary>
    /// Fetches user info without a password, using the GetInfoMethod endpoint and its own
    /// configured login. The optional center code lets a caller rebuild claims for a different
    /// center of the same user.
    /// </summary>
    public async Task<(IEnumerable<Claim>?, IEnumerable<CentroUtenteEsterno>?)> TryGetUserClaimsAsync(string username, string? codiceCentroSelezionato = null)
    {
        try
        {
            logger.LogDebug("Inizio richiesta informazioni utente {username} al servizio GetInfo", username);

            var http = new HttpClient()
            {
                BaseAddress = new Uri(configuration["ExternalAuthenticationService:BaseAddress"])
            };
            using (var httpClient = http)
            {
                httpClient.DefaultRequestHeaders.Add(
                    "Authorization",
                    $"Basic {Base64Encode($"{configuration["ExternalAuthenticationService:BasicAuth:Username"]}:{configuration["ExternalAuthenticationService:BasicAuth:Password"]}")}");

                // Unlike the authentication request, the body carries no passwordS, so the
                // external service only looks the user up.
                var authResponse = await httpClient.PostAsJsonAsync(
                    configuration["ExternalAuthenticationService:GetInfoMethod:Uri"],
                    new
                    {
                        login = configuration["ExternalAuthenticationService:GetInfoMethod:Login"],
                        password = configuration["ExternalAuthenticationService:GetInfoMethod:Password"],
                        usernameS = username
                    });

                if (!authResponse.IsSuccessStatusCode)
                {
                    logger.LogError(
                        "Errore durante la richiesta di informazioni utente {username} al servizio GetInfo: {statusCode} - {reasonPhrase}",
                        username,
                        authResponse.StatusCode,
                        authResponse.ReasonPhrase);
                    return (null, Enumerable.Empty<CentroUtenteEsterno>());
                }

                var userInfo = await authResponse.Content.ReadAsStringAsync();

                logger.LogDebug(
                    "Informazioni utente {username} fornite dal servizio GetInfo: {info}",
                    username,
                    userInfo);

                ExternalUserInfoOkResult? externalUserInfoOkResult;
                try
                {
                    externalUserInfoOkResult = JsonSerializer.Deserialize<ExternalUserInfoOkResult>(userInfo);
                }
                catch (JsonException e)
                {
                    logger.LogError(
                        e,
                        "Errore durante il tentativo di autenticazione utente {username}: impossibile deserializzare le informazioni dell'utente",
                        username);
                    return (null, Enumerable.Empty<CentroUtenteEsterno>());
                }

                if (externalUserInfoOkResult is null)
                {
                    logger.LogError(
                        "Errore durante il tentativo di autenticazione utente {username}: impossibile deserializzare le informazioni dell'utente",
                        username);
                    return (null, Enumerable.Empty<CentroUtenteEsterno>());
                }

                if (externalUserInfoOkResult.Code is "202" or "203")
                {
                    logger.LogError(
                        "Errore durante il tentativo di autenticazione utente {username}: utente non trovato sul sistema esterno",
                        username);
                    return (null, Enumerable.Empty<CentroUtenteEsterno>());
                }

                // The caller's center code is forwarded, so the claims reflect that center when
                // the user is allowed to use it.
                var (claims, centriUtenteEsterno) = await BuildUserClaimsAsync(externalUserInfoOkResult, username, codiceCentroSelezionato);

                logger.LogInformation("Utente {username} autenticato con successo", username);

                return (claims, centriUtenteEsterno);
            }
        }
        catch (Exception e)
        {
            logger.LogError(e, "Errore durante il tentativo di autenticazione utente {username}", username);
            return (null, Enumerable.Empty<CentroUtenteEsterno>());
        }
    }

    /// <summary>
    /// Returns null claims whenever no center or no initial addetto can be found, and in every case
    /// returns a non-null center list, which is empty on failure.
    /// </summary>
    private async Task<(IEnumerable<Claim>? Claims, IEnumerable<CentroUtenteEsterno> CentriUtenteEsterno)> BuildUserClaimsAsync(
    ExternalUserInfoOkResult okResult,
    string username,
    string? codiceCentroSelezionato)
    {
        // Each CodiceAd from the response is parsed and looked up, giving one Maybe result per
        // entry; entries with no matching Centro come back as Nothing.
        var centriResults = await okResult.Dati
            .Select(x => x.CodiceAd)
            .ForEachAsync(async codiceCentro => await centroRepository.FindByCodiceCentroAsync(CodiceCentro.Parse(codiceCentro)));

        // All returns true on an empty sequence, so a response with no Dati entries fails here
        // just as one whose codes all miss does.
        if (centriResults.All(x => x is Nothing<Centro>))
        {
            logger.LogError("Errore durante il tentativo di autenticazione utente {username}: nessun centro definito tra quelli che l'utente può gestire", username);
            return (null, Enumerable.Empty<CentroUtenteEsterno>());
        }

        // Where is deferred, so the queries below run it again each time they enumerate it.
        var centriTrovati = centriResults.Where(c => c is Just<Centro>);
        // Each display entry takes its RagioneSociale from the first Dati entry whose CodiceAd
        // equals the center code. The address is built as Indirizzo plus a space plus
        // NumeroCivico, for example "Via Roma" and "12" give "Via Roma 12".
        var centriDisponibili = centriTrovati.Select(c => new CentroUtenteEsterno(okResult.Dati.First(d => d.CodiceAd == c.ForceGetValue().CodiceCentro.Codice).RagioneSociale, c.ForceGetValue().CodiceCentro.Codice, c.ForceGetValue().Recapito.Indirizzo + " " + c.ForceGetValue().Recapito.NumeroCivico, c.ForceGetValue().Recapito.Comune));
        // A null selection is compared as an empty string; with available centers C01 and C02,
        // "C02" selects C02, while "C09" or null falls back to C01.
        var centroUtenteEsternoSelezionato = centriDisponibili.FirstOrDefault(x => x.CodiceCentro == (codiceCentroSelezionato ?? string.Empty)) ?? centriDisponibili.First();
        // The same rule applied to the Centro results in the same order, so the aggregate chosen
        // here matches the display entry chosen above.
        var centroSelezionato = centriTrovati.FirstOrDefault(x => x.Match(c => c.CodiceCentro.Codice, string.Empty) == (codiceCentroSelezionato ?? string.Empty)) ?? centriTrovati.First();

        // Claims need an operator, so a center with no initial addetto fails the whole login even
        // if other centers have one.
        var addettoMaybe = await addettoRepository.AddettoInizialeCentroAsync(centroSelezionato.ForceGetValue());
        if (addettoMaybe is Nothing<Addetto>)
        {
            logger.LogError("Errore durante il tentativo di autenticazione utente {username}: nessun addetto definito nel centro {centro}", username, centroSelezionato.ForceGetValue().CodiceCentro);
            return (null, Enumerable.Empty<CentroUtenteEsterno>());
        }

        // The cast to Entity is how the addetto's Id is read; the role is stored both as its code
        // and as its ToString text.
        var addettoOperatore = new AddettoOperatore(((Entity)addettoMaybe.ForceGetValue()).Id.Value, addettoMaybe.ForceGetValue().Nome, addettoMaybe.ForceGetValue().Cognome, addettoMaybe.ForceGetValue().Ruolo.Codice, addettoMaybe.ForceGetValue().Ruolo.ToString());

        // The profile code from the response is parsed into ProfiloUtenteEsterno, and the claims
        // combine the username, profile, selected center and operator.
        var claims = ClaimBuilder.From(
            new UtenteEsterno(
            username,
            ProfiloUtenteEsterno.ParseCodice(okResult.Profilo),
            centroUtenteEsternoSelezionato,
            addettoOperatore));

        // The whole available list is returned, not only the selected center, so callers can offer
        // the others for switching.
        return (claims, centriDisponibili);
    }

    /// <summary>
    /// Encodes the text as UTF-8 bytes and then Base64, as the Basic Authorization header built
    /// above needs.
    /// </summary>
    static string Base64Encode(string textToEncode)
    {
        return Convert.ToBase64String(Encoding.UTF8.GetBytes(textToEncode));
    }
}

/*
 * Authenticates users against an external HTTP service and turns its JSON reply into claims plus
 * the list of centres the user may work in. TryAuthenticateUserAsync posts the user's own username
 * and password to the auth endpoint. TryGetUserClaimsAsync posts service credentials from
 * configuration with the username to the info endpoint, and can take a selected centre code. Both
 * deserialize the reply into AuthenticationResult and pass it to BuildUserClaimsAsync, which
 * resolves centres through the repository, picks one, loads its initial staff member and builds
 * the claims. Every failure is logged and returns null claims with an empty centre list, because
 * both public methods catch all exceptions.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Priberex.DmcPlus.Infrastructure.Security;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Security.Claims;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace Priberex.DmcPlus.Application.Services.SecurityServices
{
    /// <summary>
    /// Holds only the injected repositories, configuration and logger, so calls share no mutable
    /// state.
    /// </summary>
    public class BraranixFranceExternalAuthenticationSecurityService : IAuthenticationSecurityService, IExternalAuthenticationSecurityService
    {
        private readonly ICentroRepository centroRepository;
        private readonly IAddettoRepository addettoRepository;
        private readonly IConfiguration configuration;
        private readonly ILogger<BraranixFranceExternalAuthenticationSecurityService> logger;

        /// <summary>
        /// JSON shape returned by both external endpoints; when a field is absent from the reply,
        /// its initializer leaves an empty string or an empty list instead of null.
        /// </summary>
        public class AuthenticationResult
        {
            [JsonPropertyName("profilo")]
            public string Profilo { get; set; } = string.Empty;

            [JsonPropertyName("datiCentri")]
            public List<DatiCentro> DatiCentri { get; set; } = new List<DatiCentro>();
        }

        /// <summary>
        /// CodiceAd is matched against centre codes in the repository, and RagioneSociale becomes
        /// the display name of the matching centre.
        /// </summary>
        public class DatiCentro
        {
            [JsonPropertyName("codiceAd")]
            public string CodiceAd { get; set; } = string.Empty;

            [JsonPropertyName("ragioneSociale")]
            public string RagioneSociale { get; set; } = string.Empty;
        }

        public BraranixFranceExternalAuthenticationSecurityService(
            ICentroRepository centroRepository,
            IAddettoRepository addettoRepository,
            IConfiguration configuration,
            ILogger<BraranixFranceExternalAuthenticationSecurityService> logger)
        {
            this.centroRepository = centroRepository;
            this.addettoRepository = addettoRepository;
            this.configuration = configuration;
            this.logger = logger;
        }

        /// <summary>
        /// Passes no selected centre code to BuildUserClaimsAsync, so the first resolvable centre
        /// becomes the active one.
        /// </summary>
        public async Task<(IEnumerable<Claim>?, IEnumerable<CentroUtenteEsterno>?)> TryAuthenticateUserAsync(string username, string password)
        {
            try
            {
                logger.LogInformation("Tentativo di autenticazione dell'utente {username} con password", username);

                // A new client is created per call and disposed when the method ends. A missing
                // BaseAddress key makes the Uri constructor throw, which the outer catch turns
                // into a failed result.
                using var httpClient = new HttpClient
                {
                    BaseAddress = new Uri(configuration["ExternalAuthenticationService:BaseAddress"]!)
                };

                // The relative URI from configuration resolves against BaseAddress, and the body
                // is serialized as a JSON object with username and password.
                var authResponse = await httpClient.PostAsJsonAsync(
                    configuration["ExternalAuthenticationService:AuthMethod:Uri"]!,
                    new
                    {
                        username = username,
                        password = password
                    });

                // On a non-success status, the body is not read; only the status code and reason
                // phrase are logged.
                if (!authResponse.IsSuccessStatusCode)
                {
                    logger.LogError(
                        "Errore durante la richiesta di autenticazione utente {username} al servizio Auth: {statusCode} - {reasonPhrase}",
                        username,
                        authResponse.StatusCode,
                        authResponse.ReasonPhrase);
                    return (null, Enumerable.Empty<CentroUtenteEsterno>());
                }

                var authString = await authResponse.Content.ReadAsStringAsync();

                // Logs the raw response body at debug level.
                logger.LogDebug("Informazioni utente {username} fornite dal servizio Auth: {info}", username, authString);

                AuthenticationResult? okResult;
                try
                {
                    // Property binding uses the JsonPropertyName attributes; malformed JSON throws
                    // JsonException, handled just below.
                    okResult = JsonSerializer.Deserialize<AuthenticationResult>(authString);
                }
                catch (JsonException ex)
                {
                    logger.LogError(
                        ex,
                        "Errore durante il tentativo di autenticazione utente {username}: impossibile deserializzare le informazioni dell'utente",
                        username);
                    return (null, Enumerable.Empty<CentroUtenteEsterno>());
                }

                // A body that is the literal JSON null deserializes without error to null, so it
                // needs this separate check.
                if (okResult == null)
                {
                    logger.LogError(
                        "Errore durante il tentativo di autenticazione utente {username}: impossibile deserializzare le informazioni dell'utente",
                        username);
                    return (null, Enumerable.Empty<CentroUtenteEsterno>());
                }

                var (userClaims, centriDisponibili) = await BuildUserClaimsAsync(okResult, username, null);

                logger.LogInformation("Utente {username} autenticato con successo", username);

                return (userClaims, centriDisponibili);
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Errore durante il tentativo di autenticazione utente {username}", username);
                return (null, Enumerable.Empty<CentroUtenteEsterno>());
            }
        }

        /// <summary>
        /// Unlike TryAuthenticateUserAsync, it takes no user password. When codiceCentroSelezionato
        /// is null or matches no available centre, the first centre is used.
        /// </summary>
        public async Task<(IEnumerable<Claim>?, IEnumerable<CentroUtenteEsterno>?)> TryGetUserClaimsAsync(string username, string? codiceCentroSelezionato = null)
        {
            try
            {
                logger.LogDebug("Inizio richiesta informazioni utente {username} al servizio GetInfo", username);

                using var httpClient = new HttpClient
                {
                    BaseAddress = new Uri(configuration["ExternalAuthenticationService:BaseAddress"]!)
                };

                // The body carries the service login and password from configuration along with
                // the username whose information is requested.
                var getInfoResponse = await httpClient.PostAsJsonAsync(
                    configuration["ExternalAuthenticationService:GetInfoMethod:Uri"]!,
                    new
                    {
                        login = configuration["ExternalAuthenticationService:GetInfoMethod:Login"]!,
                        password = configuration["ExternalAuthenticationService:GetInfoMethod:Password"]!,
                        username = username
                    });

                if (!getInfoResponse.IsSuccessStatusCode)
                {
                    logger.LogError(
                        "Errore durante la richiesta di informazioni utente {username} al servizio GetInfo: {statusCode} - {reasonPhrase}",
                        username, 
                        getInfoResponse.StatusCode,
                        getInfoResponse.ReasonPhrase);
                    return (null, Enumerable.Empty<CentroUtenteEsterno>());
                }

                var getInfoString = await getInfoResponse.Content.ReadAsStringAsync();

                logger.LogDebug("Informazioni utente {username} fornite dal servizio GetInfo: {info}", username, getInfoString);

                AuthenticationResult? okResult;
                try
                {
                    okResult = JsonSerializer.Deserialize<AuthenticationResult>(getInfoString);
                }
                catch (JsonException ex)
                {
                    logger.LogError(
                        ex, 
                        "Errore durante il tentativo di autenticazione utente {username}: impossibile deserializzare le informazioni dell'utente", 
                        username);
                    return (null, Enumerable.Empty<CentroUtenteEsterno>());
                }

                if (okResult == null)
                {
                    logger.LogError(
                        "Errore durante il tentativo di autenticazione utente {username}: impossibile deserializzare le informazioni dell'utente",
                        username);
                    return (null, Enumerable.Empty<CentroUtenteEsterno>());
                }

                // Forwards the requested centre code so the claims describe that centre when it is
                // available.
                var (userClaims, centriDisponibili) = await BuildUserClaimsAsync(okResult, username, codiceCentroSelezionato);

                logger.LogInformation("Utente {username} autenticato con successo", username);

                return (userClaims, centriDisponibili);
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Errore durante il tentativo di autenticazione utente {username}", username);
                return (null, Enumerable.Empty<CentroUtenteEsterno>());
            }
        }

        /// <summary>
        /// Shared by both public methods; on any failure it returns null claims and an empty centre
        /// list.
        /// </summary>
        private async Task<(IEnumerable<Claim>? userClaims, IEnumerable<CentroUtenteEsterno>? centriDisponibili)> BuildUserClaimsAsync(AuthenticationResult okResult, string username, string? codiceCentroSelezionato)
        {
            // Each CodiceAd is parsed into a CodiceCentro and looked up, giving either
            // Just<Centro> or Nothing<Centro> per entry.
            var centri = await okResult.DatiCentri.Select(x => x.CodiceAd).ForEachAsync(async (codiceCentro) =>
                await centroRepository.FindByCodiceCentroAsync(CodiceCentro.Parse(codiceCentro)));
            // All returns true on an empty sequence, so a reply with no datiCentri also fails
            // here. Passing this check guarantees at least one Just, which the First calls below
            // depend on.
            if (centri.All(x => x is Nothing<Centro>))
            {
                logger.LogError(
                    "Errore durante il tentativo di autenticazione utente {username}: nessun centro definito tra quelli che l'utente può gestire",
                    username);
                return (null, Enumerable.Empty<CentroUtenteEsterno>());
            }

            // These Where and Select queries are deferred and are evaluated again on each
            // enumeration, including by the caller of the returned list.
            var centriValidi = centri.Where(c => c is Just<Centro>);
            // The display name comes from the first DatiCentro whose CodiceAd equals the centre's
            // Codice exactly. The address joins street and house number with one space, e.g. "Via
            // Roma" and "12" give "Via Roma 12".
            var centriDisponibili = centriValidi.Select(c => new CentroUtenteEsterno(
                okResult.DatiCentri.First(d => d.CodiceAd == c.ForceGetValue().CodiceCentro.Codice).RagioneSociale,
                c.ForceGetValue().CodiceCentro.Codice,
                c.ForceGetValue().Recapito.Indirizzo + " " + c.ForceGetValue().Recapito.NumeroCivico,
                c.ForceGetValue().Recapito.Comune));
            // A null selection becomes the empty string, so it normally falls back to the first
            // centre. For example, with available centres A and B, selecting "B" returns B, while
            // null or "C" returns A.
            var centroUtenteEsternoSelezionato = centriDisponibili.FirstOrDefault(x => x.CodiceCentro == (codiceCentroSelezionato ?? string.Empty)) ?? centriDisponibili.First();
            // Applies the same selection rule to the Centro sequence so that the entity and the
            // CentroUtenteEsterno refer to the same centre. Match yields an empty string for
            // Nothing.
            var centroSelezionato = centriValidi.FirstOrDefault(x => x.Match(c => c.CodiceCentro.Codice, string.Empty) == (codiceCentroSelezionato ?? string.Empty)) ?? centriValidi.First();

            // The selected centre's initial staff member becomes the operator recorded in the
            // claims.
            var addettoInizialeCentro = await addettoRepository.AddettoInizialeCentroAsync(centroSelezionato.ForceGetValue());
            // Fails the whole authentication even though valid centres exist, because claims
            // cannot be built without an operator.
            if (addettoInizialeCentro is Nothing<Addetto>)
            {
                logger.LogError(
                    "Errore durante il tentativo di autenticazione utente {username}: nessun addetto definito nel centro {centro}",
                    username,
                    centroSelezionato.ForceGetValue().CodiceCentro);
                return (null, Enumerable.Empty<CentroUtenteEsterno>());
            }
            // The cast to Entity is needed to read the Id. The role is stored both as its code and
            // as its string form.
            var addetto = new AddettoOperatore(
                ((Entity)addettoInizialeCentro.ForceGetValue()).Id.Value,
                addettoInizialeCentro.ForceGetValue().Nome,
                addettoInizialeCentro.ForceGetValue().Cognome,
                addettoInizialeCentro.ForceGetValue().Ruolo.Codice,
                addettoInizialeCentro.ForceGetValue().Ruolo.ToString());

            // The profile string from the reply is parsed with ProfiloUtenteEsterno.ParseCodice,
            // and ClaimBuilder.From turns the assembled UtenteEsterno into the claim set.
            var userClaims = ClaimBuilder.From(
                new UtenteEsterno(
                    username,
                    ProfiloUtenteEsterno.ParseCodice(okResult.Profilo),
                    centroUtenteEsternoSelezionato,
                    addetto));

            // Returns claims for the selected centre together with every available centre, not
            // only the selected one.
            return (userClaims, centriDisponibili);
        }
    }
}

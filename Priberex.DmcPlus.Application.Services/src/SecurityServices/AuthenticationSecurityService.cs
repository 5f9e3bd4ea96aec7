/*
 * Checks an API user's username and password and, on success, returns the claims for the
 * authenticated identity. The raw username is parsed first, the user is loaded through the
 * repository, and the enabled flag and stored password hash are checked through the hashing
 * service. The second tuple element is empty on every path.
 */
using System.Security.Claims;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Priberex.DmcPlus.CentroServizi.Domain.Services;
using Priberex.DmcPlus.Infrastructure.Security;

namespace Priberex.DmcPlus.Application.Services.SecurityServices;

public class AuthenticationSecurityService : IAuthenticationSecurityService
{
    private readonly IUtenteApiRepository utenteApiRepository;
    private readonly IHashingService hashingService;

    public AuthenticationSecurityService(IUtenteApiRepository utenteApiRepository, IHashingService hashingService)
    {
        this.utenteApiRepository = utenteApiRepository;
        this.hashingService = hashingService;
    }

    public async Task<(IEnumerable<Claim>, IEnumerable<CentroUtenteEsterno>)> TryAuthenticateUserAsync(
        string username, string password)
    {
        // An unparseable username fails at once with null claims, before any repository lookup.
        if (!Username.TryParse(username, out var parsedUsername))
            return (null, Enumerable.Empty<CentroUtenteEsterno>());

        var utente = await this.utenteApiRepository.FindByUsernameAsync(parsedUsername)
            .ConfigureAwait(false);

        // A missing user, disabled user or wrong password all yield null claims, so callers must
        // treat null as failure. Because of the short-circuit, the hash is not validated for
        // disabled users.
        var result = utente.Match<(List<Claim> Claims, IEnumerable<CentroUtenteEsterno> CentriUtente)>(
            u => u.Abilitato &&
                 this.hashingService.Validate(password, u.Password)
                ? (BuildClaims(u), Enumerable.Empty<CentroUtenteEsterno>())
                : (null, Enumerable.Empty<CentroUtenteEsterno>()),
            () => (null, Enumerable.Empty<CentroUtenteEsterno>()));

        return (result.Claims, result.CentriUtente);
    }

    private static List<Claim> BuildClaims(CentroServizi.Domain.Model.Aggregates.UtenteApi utente)
    {
        // The username value fills the name, name-identifier and identity-provider claims.
        var claims = new List<Claim>
        {
            new(ClaimTypes.Name, utente.Username.Value),
            new(ClaimTypes.NameIdentifier, utente.Username.Value),
            // http://schemas.microsoft.com/accesscontrolservice/2010/07/claims/identityprovider
            new(@"http://schemas.microsoft.com/accesscontrolservice/2010/07/claims/identityprovider",
                utente.Username.Value)
        };

        // Claims from ClaimBuilder are appended after these three base claims.
        claims.AddRange(ClaimBuilder.From(utente));
        return claims;
    }
}

/*
 * Checks a username and password, returning the claims together with the external user's centres.
 */
using System.Security.Claims;
using Priberex.DmcPlus.Infrastructure.Security;

namespace Priberex.DmcPlus.Application.Services.SecurityServices;

public interface IAuthenticationSecurityService
{
    Task<(IEnumerable<Claim>, IEnumerable<CentroUtenteEsterno>)> TryAuthenticateUserAsync(string username, string password);
}

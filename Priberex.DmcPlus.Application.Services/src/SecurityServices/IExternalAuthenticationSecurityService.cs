/*
 * Gets claims and centres for a username without a password; the selected centre code defaults to
 * null.
 */
using System.Security.Claims;
using Priberex.DmcPlus.Infrastructure.Security;

namespace Priberex.DmcPlus.Application.Services.SecurityServices;

public interface IExternalAuthenticationSecurityService
{
    Task<(IEnumerable<Claim>, IEnumerable<CentroUtenteEsterno>)> TryGetUserClaimsAsync(string username, string codiceCentroSelezionato = null);
}

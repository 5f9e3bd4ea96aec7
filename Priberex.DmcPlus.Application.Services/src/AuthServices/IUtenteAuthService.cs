/*
 * Contract for checking a username and password and for looking up user data; failure comes back
 * as a false flag or an empty Maybe rather than a value.
 */
namespace Priberex.DmcPlus.Application.Services.AuthServices;

using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using System.Security.Claims;

public interface IUtenteAuthService
{
   Task<(IEnumerable<Claim> claims, bool isAuthenticated)> TryAuthenticateUserAsync(string username, string password);

   Task<(Maybe<UtenteCentriQueryModel> model, bool auth)> TryAuthenticateUserAndGetDataAsync(string username, string password);

   Task<Maybe<UtenteCentriQueryModel>> TryGetUserInfoAsync(string username);
}

/*
 * Checks a username and password against a stored hash in one of two ways: through the user
 * repository, which yields claims, or through the user-centres view query, which yields its query
 * model. A third path fetches that model with no password check. Every rejecting branch ends in a
 * false flag with no claims, or in Nothing.
 */
namespace Priberex.DmcPlus.Application.Services.AuthServices;

using System.Collections.Generic;
using System.Security.Claims;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Priberex.DmcPlus.CentroServizi.Domain.Services;
using Priberex.DmcPlus.Infrastructure.Security;

public class UtenteAuthService : IUtenteAuthService
{
   private readonly IUtenteRepository utenteRepository;
   private readonly IUtenteCentriViewQuery utenteCentriViewQuery;
   private readonly IHashingService hashingService;
   /// <summary>
   /// One shared failure tuple, empty claims plus false, returned by every rejecting branch of
   /// TryAuthenticateUserAsync.
   /// </summary>
   private static readonly (IEnumerable<Claim> claims, bool isAuthenticated) notAuthResult = (Enumerable.Empty<Claim>(), false);

   public UtenteAuthService(
      IUtenteRepository utenteRepository,
      IUtenteCentriViewQuery utenteCentriViewQuery,
      IHashingService hashingService)
   {
      this.utenteRepository = utenteRepository;
      this.utenteCentriViewQuery = utenteCentriViewQuery;
      this.hashingService = hashingService;
   }

   public async Task<(IEnumerable<Claim> claims, bool isAuthenticated)> TryAuthenticateUserAsync(string username, string password)
   {
      // A username that fails Username.TryParse is rejected before any repository lookup.
      if (!Username.TryParse(username, out var name))
      {
         return notAuthResult;
      }

      var maybeUser = await utenteRepository.FindByUsernameAsync(name);

      // Both conditions must hold, so a user not marked Abilitato is rejected even with the right
      // password; a user that is not found also gets the failure tuple.
      return maybeUser.Match(u => u.Abilitato && hashingService.Validate(password, u.Password)
         ? (BuildClaims(u), true)
         : notAuthResult,
         () => notAuthResult);
   }

   public async Task<(Maybe<UtenteCentriQueryModel> model, bool auth)> TryAuthenticateUserAndGetDataAsync(string username, string password)
   {
      var maybeUser = await utenteCentriViewQuery.TrovaUtenteAsync(username);

      // The raw username goes to the view query unparsed, and only the password is checked here;
      // the view's stored hash is wrapped in HashedString for the validator.
      return maybeUser.Match(u => hashingService.Validate(password, new HashedString(u.Password))
         ? (u.ToMaybe(), true)
         : ((Maybe<UtenteCentriQueryModel>)new Nothing<UtenteCentriQueryModel>(), false),
         () => ((Maybe<UtenteCentriQueryModel>)new Nothing<UtenteCentriQueryModel>(), false));
   }

   public async Task<Maybe<UtenteCentriQueryModel>> TryGetUserInfoAsync(string username)
   {
      var maybeUser = await utenteCentriViewQuery.TrovaUtenteAsync(username);

      return maybeUser.Match(u => u.ToMaybe(), () => (Maybe<UtenteCentriQueryModel>)new Nothing<UtenteCentriQueryModel>());
   }

   private static List<Claim> BuildClaims(CentroServizi.Domain.Model.Aggregates.Utente utente)
   {
      return ClaimBuilder.From(utente).ToList();
   }
}

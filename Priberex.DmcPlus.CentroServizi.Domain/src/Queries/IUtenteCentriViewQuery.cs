/*
 * One read finds a UtenteCentriQueryModel by username string, wrapped in Maybe.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IUtenteCentriViewQuery
{
    Task<Maybe<UtenteCentriQueryModel >> TrovaUtenteAsync(string username);
}

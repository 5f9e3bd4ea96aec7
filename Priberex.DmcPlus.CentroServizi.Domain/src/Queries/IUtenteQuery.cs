/*
 * One read returns a DettaglioUtente by Identity, wrapped in Maybe.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IUtenteQuery
{
    Task<Maybe<DettaglioUtente>> DettaglioUtenteAsync(Identity id);
}

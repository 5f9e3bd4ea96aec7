/*
 * One read returns a DettaglioModelloServizio by Identity, wrapped in Maybe for ids that match
 * nothing.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IModelloServizioQuery
{
    Task<Maybe<DettaglioModelloServizio>> DettaglioModelloServizioAsync(Identity id);
}

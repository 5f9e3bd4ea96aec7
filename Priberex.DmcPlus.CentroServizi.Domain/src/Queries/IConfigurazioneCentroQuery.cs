/*
 * Declares the detail of a Centro's configuration, wrapped in Maybe. It takes the Centro aggregate
 * rather than its id.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IConfigurazioneCentroQuery
{
    Task<Maybe<DettaglioConfigurazioneCentro>> DettaglioConfigurazioneCentroAsync(Centro centro);
}

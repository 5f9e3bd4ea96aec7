/*
 * Reads the current centre's configuration twice over: as an optional detail and as a query model
 * without Maybe.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public interface IConfigurazioneCentroQueryService
{
    Task<Maybe<DettaglioConfigurazioneCentro>> DettaglioConfigurazioneCentroCorrenteAsync();

    Task<ConfigurazioneCentroQueryModel> ConfigurazioneCentroCorrenteAsync();
}

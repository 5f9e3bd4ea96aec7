/*
 * Returns the configuration of the current user's centro in two forms: a Maybe detail from
 * IConfigurazioneCentroQuery and a query model from IConfigurazioneCentroViewQuery. Both methods
 * follow the same steps: create a context, resolve the centro into it, then run the query through
 * IfIsValidAsync with the centro unwrapped inside the delegate. The context covers one call and is
 * disposed on return.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public class ConfigurazioneCentroQueryService : IConfigurazioneCentroQueryService
{
    private readonly DmcApplicationServiceValidator validator;
    private readonly IConfigurazioneCentroQuery configurazioneCentroQuery;
    private readonly IConfigurazioneCentroViewQuery configurazioneCentroViewQuery;

    public ConfigurazioneCentroQueryService(DmcApplicationServiceValidator validator,
        IConfigurazioneCentroQuery configurazioneCentroQuery, IConfigurazioneCentroViewQuery configurazioneCentroViewQuery)
    {
        this.validator = validator;
        this.configurazioneCentroQuery = configurazioneCentroQuery;
        this.configurazioneCentroViewQuery = configurazioneCentroViewQuery;
    }
    /// <summary>
    /// The result stays a Maybe from the query, so callers must handle Nothing; this method adds no
    /// unwrapping of its own.
    /// </summary>
    public async Task<Maybe<DettaglioConfigurazioneCentro>> DettaglioConfigurazioneCentroCorrenteAsync()
    {
        using var context = validator.CreateContext();
        var centro = await validator.CentroDaUtenteCorrenteAsync(context);
        return await context.IfIsValidAsync(async () =>
            await configurazioneCentroQuery.DettaglioConfigurazioneCentroAsync(centro.ForceGetValue()));
    }
    
    /// <summary>
    /// Uses the view query and returns its model directly, not wrapped in a Maybe.
    /// </summary>
    public async Task<ConfigurazioneCentroQueryModel> ConfigurazioneCentroCorrenteAsync()
    {
        using var context = validator.CreateContext();
        var centro = await validator.CentroDaUtenteCorrenteAsync(context);
        return await context.IfIsValidAsync(async () =>
            await configurazioneCentroViewQuery.ConfigurazioneCentroAsync(centro.ForceGetValue()));
    }
}

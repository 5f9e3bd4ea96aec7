/*
 * Serves addetto lookups scoped to the centro of the current user. Each method opens a validation
 * context from the shared validator, passes that same context to the centro lookup, and then hands
 * the query to context.IfIsValidAsync. Each Maybe is unwrapped with ForceGetValue only inside the
 * delegate given to IfIsValidAsync, so the unwrap runs only if IfIsValidAsync invokes that
 * delegate. The context lives for one call and is disposed on return through using.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public class AddettoQueryService : IAddettoQueryService
{
    private readonly DmcApplicationServiceValidator validator;
    private readonly IAddettoQuery addettoQuery;

    public AddettoQueryService(DmcApplicationServiceValidator validator, IAddettoQuery addettoQuery)
    {
        this.validator = validator;
        this.addettoQuery = addettoQuery;
    }

    public async Task<PagedQueryResult<ListaAddettiQueryModel>> ListaAddettiAsync(ListaAddettiQueryParameters parameters)
    {
        // One context is shared by the centro lookup and by IfIsValidAsync, so both see a single
        // validation state; a fresh context per call keeps separate requests from sharing it.
        using var context = validator.CreateContext();
        var centro = await validator.CentroDaUtenteCorrenteAsync(context);
        return await context.IfIsValidAsync(async () => await addettoQuery.ListaAddettiAsync(centro.ForceGetValue(), parameters));
    }

    public async Task<Dictionary<Guid, string>> DropDownAddettiAsync()
    {
        using var context = validator.CreateContext();
        var centro = await validator.CentroDaUtenteCorrenteAsync(context);
        return await context.IfIsValidAsync(async () => await addettoQuery.DropDownAddettiAsync(centro.ForceGetValue()));
    }

    public async Task<Dictionary<Guid, string>> DropDownAddettiTecniciAsync()
    {
        using var context = validator.CreateContext();
        var centro = await validator.CentroDaUtenteCorrenteAsync(context);
        // The configuration lookup is bound to the centro Maybe instead of awaited on its own,
        // receives the centro value as c, and records into the same context.
        var configurazioneCentro = await centro.BindAsync(async c => await validator.ConfigurazioneCentroAsync(context, c));
        
        return await context.IfIsValidAsync(async () =>
            await addettoQuery.DropDownAddettiTecniciAsync(centro.ForceGetValue(),
                configurazioneCentro.ForceGetValue()));
    }
    
    /// <summary>
    /// Returns DatiAddetto items, not a dictionary, but is scoped to the centro in the same way as
    /// the drop-downs.
    /// </summary>
    public async Task<IEnumerable<DatiAddetto>> AddettiDisponibiliCentroCorrenteAsync()
    {
        using var context = validator.CreateContext();
        var centro = await validator.CentroDaUtenteCorrenteAsync(context);
        return await context.IfIsValidAsync(async () => await addettoQuery.AddettiDisponibiliAsync(centro.ForceGetValue()));
    }
}

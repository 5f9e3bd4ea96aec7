/*
 * Lists ponti for the current user's centro, either paged by the caller's parameters or as a
 * Guid-to-string map for drop-downs. Both methods create a validator context, resolve the centro
 * into it, then pass the IPonteQuery call to context.IfIsValidAsync as a lambda that reads the
 * centro with ForceGetValue.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public class PonteQueryService : IPonteQueryService
{
    private readonly DmcApplicationServiceValidator validator;
    private readonly IPonteQuery ponteQuery;
    
    public PonteQueryService(DmcApplicationServiceValidator validator, IPonteQuery ponteQuery)
    {
        this.validator = validator;
        this.ponteQuery = ponteQuery;
    }

    public async Task<PagedQueryResult<ListaPontiQueryModel>> ListaPontiAsync(ListaPontiQueryParameters parameters)
    {
        using var context = validator.CreateContext();

        var centro = await validator.CentroDaUtenteCorrenteAsync(context);

        // The parameters are forwarded unchanged; the centro always comes from the current user,
        // never from the caller.
        return await context.IfIsValidAsync(async () => await ponteQuery.ListaPontiAsync(centro.ForceGetValue(), parameters));
    }

    public async Task<Dictionary<Guid, string>> DropDownPontiAsync()
    {
        using var context = validator.CreateContext();

        var centro = await validator.CentroDaUtenteCorrenteAsync(context);

        return await context.IfIsValidAsync(async () => await ponteQuery.DropDownPontiAsync(centro.ForceGetValue()));
    }
}

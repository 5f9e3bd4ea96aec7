/*
 * Reads centro data in two ways: the paged list runs through a validation context and the view
 * query, and the drop-down reads ICentroQuery directly. Neither call looks up the current user's
 * centro, so the results are not narrowed to one centro here.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public class CentroQueryService : ICentroQueryService
{
    private readonly DmcApplicationServiceValidator validator;
    private readonly ICentroQuery centroQuery;
    private readonly ICentroViewQuery centroViewQuery;

    public CentroQueryService(DmcApplicationServiceValidator validator, 
        ICentroQuery centroQuery,
        ICentroViewQuery centroViewQuery)
    {
        this.validator = validator;
        this.centroQuery = centroQuery;
        this.centroViewQuery = centroViewQuery;
    }
    
    public async Task<PagedQueryResult<ListaCentriQueryModel>> ListCentriAsync(ListaCentriQueryParameters parameters)
    {
        using var context = validator.CreateContext();
        // No validator lookup is added to the context before IfIsValidAsync, so the context holds
        // no centro or proprieta check for this list.
        return await context.IfIsValidAsync(async () =>  await centroViewQuery.ListaCentriAsync(parameters));
    }

    /// <summary>
    /// Skips the validation context entirely and returns the query's dictionary as is.
    /// </summary>
    public async Task<Dictionary<Guid, string>> DropDownCentriAsync()
    {
        return await centroQuery.DropDownCentriAsync();
    }
}

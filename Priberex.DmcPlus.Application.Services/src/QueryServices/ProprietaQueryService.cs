/*
 * Serves proprieta data through two query interfaces: a paged list from IProprietaViewQuery and a
 * Guid-to-string drop-down map from IProprietaQuery. Neither method resolves the current user's
 * centro, so results are not narrowed by centro here.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public class ProprietaQueryService : IProprietaQueryService
{
    private readonly DmcApplicationServiceValidator validator;
    private readonly IProprietaQuery proprietaQuery;
    private readonly IProprietaViewQuery proprietaViewQuery;

    public ProprietaQueryService(DmcApplicationServiceValidator validator, IProprietaQuery proprietaQuery, IProprietaViewQuery proprietaViewQuery)
    {
        this.validator = validator;
        this.proprietaQuery = proprietaQuery;
        this.proprietaViewQuery = proprietaViewQuery;
    }

    public async Task<PagedQueryResult<ListaProprietaQueryModel>> ListaAddettiAsync(ListaProprietaQueryParameters parameters)
    {
        using var context = validator.CreateContext();

        // The context is created, but nothing is looked up into it before IfIsValidAsync receives
        // the view query.
        return await context.IfIsValidAsync(async () => await proprietaViewQuery.ListaProprietaAsync(parameters));
    }

    /// <summary>
    /// This call skips the validator and its context entirely, returning IProprietaQuery's result
    /// directly.
    /// </summary>
    public async Task<Dictionary<Guid, string>> DropDownProprietaAsync() => await proprietaQuery.DropDownProprietaAsync();
}

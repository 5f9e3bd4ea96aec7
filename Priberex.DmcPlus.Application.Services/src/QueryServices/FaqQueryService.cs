/*
 * Serves FAQ read queries. The paged FAQ listing is forwarded straight to IFaqQuery, while the
 * active-FAQ list and the unread count are scoped to the current user's centre. For those two, the
 * validator first resolves the centre against a fresh validation context. The view query is then
 * wrapped in a lambda handed to IfIsValidAsync, so the centre is unwrapped only inside that
 * lambda.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public class FaqQueryService : IFaqQueryService
{
    private readonly IFaqQuery faqQuery;
    private readonly IFaqViewQuery faqViewQuery;
    private readonly DmcApplicationServiceValidator validator;

    public FaqQueryService(
        IFaqQuery faqQuery,
        IFaqViewQuery faqViewQuery,
        DmcApplicationServiceValidator validator)
    {
        this.faqQuery = faqQuery;
        this.faqViewQuery = faqViewQuery;
        this.validator = validator;
    }

    /// <summary>
    /// Unlike the two methods below, no context is created and no centre is resolved, so the
    /// parameters reach the query unchanged.
    /// </summary>
    public async Task<PagedQueryResult<ListaFaqQueryModel>> ListaFaqAsync(
        ListaFaqQueryParameters parameters)
    {
        return await this.faqQuery.ListaFaqAsync(parameters);
    }

    public async Task<PagedQueryResult<ListaFaqAttiveQueryModel>> ListaFaqAttiveAsync(
        ListaFaqAttiveQueryParameters parameters)
    {
        using var context = this.validator.CreateContext();

        // The centre comes back as a Maybe and is unwrapped with ForceGetValue only inside the
        // lambda below.
        var centro = await this.validator.CentroDaUtenteCorrenteAsync(context);

        return await context.IfIsValidAsync(() => this.faqViewQuery.ListaFaqAttiveAsync(
            parameters,
            centro.ForceGetValue()));
    }

    public async Task<NumeroFaqNonLetteQueryModel> NumeroFaqNonLetteAsync()
    {
        using var context = this.validator.CreateContext();

        var centro = await this.validator.CentroDaUtenteCorrenteAsync(context);

        // Same pattern as above: the context is disposed when the method returns.
        return await context.IfIsValidAsync(() => this.faqViewQuery.NumeroFaqNonLetteAsync(
            centro.ForceGetValue()));
    }
}

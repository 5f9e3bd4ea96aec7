/*
 * Answers read queries about service models. Two methods are scoped to the current user's centre.
 * Each creates a validation context, has the validator resolve the centre against it, and then
 * passes the unwrapped centre to a view query inside the IfIsValidAsync lambda. The paged listing
 * skips all of that and forwards its parameters straight to the management view query.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public class ModelloServizioQueryService : IModelloServizioQueryService
{
    private readonly DmcApplicationServiceValidator validator;
    private readonly IModelloServizioViewQuery modelloServizioViewQuery;
    private readonly IGestioneModelloServizioViewQuery gestioneModelloServizioViewQuery;

    public ModelloServizioQueryService(
        DmcApplicationServiceValidator validator,
        IModelloServizioViewQuery modelloServizioViewQuery,
        IGestioneModelloServizioViewQuery gestioneModelloServizioViewQuery)
    {
        this.validator = validator;
        this.modelloServizioViewQuery = modelloServizioViewQuery;
        this.gestioneModelloServizioViewQuery = gestioneModelloServizioViewQuery;
    }

    public async Task<IEnumerable<ModelloServizioQueryModel>> ModelliServizioPerCentroCorrenteAsync()
    {
        using var context = this.validator.CreateContext();

        var centro = await this.validator.CentroDaUtenteCorrenteAsync(context);

        // Reads from the service-model view query, while the method below uses the management view
        // query for the same centre.
        return await context.IfIsValidAsync(() => this.modelloServizioViewQuery
            .ModelliServizioPerCentroAsync(centro.ForceGetValue()));
    }

    public async Task<IEnumerable<ModelloServizioDisponibilePerCentroQueryModel>> ModelliServizioDisponibiliPerCentroCorrenteAsync()
    {
        using var context = this.validator.CreateContext();

        var centro = await this.validator.CentroDaUtenteCorrenteAsync(context);

        return await context.IfIsValidAsync(() => this.gestioneModelloServizioViewQuery
            .ModelliServizioDisponibiliPerCentroAsync(centro.ForceGetValue()));
    }

    public async Task<PagedQueryResult<ListaModelliServiziQueryModel>> ListaModelliServiziAsync(
        ListaModelliServiziQueryParameters parameters)
    {
        // No centre is resolved here, so this method does not limit the listing to the current
        // user's centre.
        return await this.gestioneModelloServizioViewQuery.ListaModelliServiziAsync(parameters);
    }
}

/*
 * Answers read queries about control models: a paged listing forwarded unchanged to the management
 * view query, and two lists tied to a master-check template. For the template lists, the validator
 * resolves the template from its Guid inside a new context. The chosen view query then runs in a
 * lambda passed to IfIsValidAsync, where the template is unwrapped. The two template methods
 * differ only in their source: one uses the management view query, the other the control-model
 * view query.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public class ModelloControlloQueryService : IModelloControlloQueryService
{
    private readonly DmcApplicationServiceValidator validator;
    private readonly IGestioneModelloControlloViewQuery gestioneModelloControlloViewQuery;
    private readonly IModelloControlloViewQuery modelloControlloViewQuery;

    public ModelloControlloQueryService(
        DmcApplicationServiceValidator validator,
        IGestioneModelloControlloViewQuery gestioneModelloControlloViewQuery,
        IModelloControlloViewQuery modelloControlloViewQuery)
    {
        this.validator = validator;
        this.gestioneModelloControlloViewQuery = gestioneModelloControlloViewQuery;
        this.modelloControlloViewQuery = modelloControlloViewQuery;
    }

    /// <summary>
    /// No validation context is created here, and the parameters pass straight through.
    /// </summary>
    public async Task<PagedQueryResult<ListaModelliControlliQueryModel>> ListaModelliControlliAsync(
        ListaModelliControlliQueryParameters parameters)
    {
        return await this.gestioneModelloControlloViewQuery.ListaModelliControlliAsync(parameters);
    }

    public async Task<IEnumerable<RiepilogoModelloControlloDisponibilePerTemplateMasterCheck>> ModelliControlloDisponibiliPerTemplateMasterCheckAsync(
        Guid idTemplateMasterCheck)
    {
        using var context = this.validator.CreateContext();

        // The Guid is converted with Identity.From and checked by the validator against this
        // method's own context before any query runs.
        var templateMasterCheck = await this.validator
            .TemplateMasterCheckDaIdAsync(
                context,
                Identity.From(idTemplateMasterCheck));

        return await context.IfIsValidAsync(() => this.gestioneModelloControlloViewQuery
            .ModelliControlloDisponibiliPerTemplateMasterCheckAsync(
                templateMasterCheck.ForceGetValue()));
    }

    public async Task<IEnumerable<RiepilogoModelloControlloTemplateMasterCheck>> ModelliControlloPerTemplateMasterCheckAsync(
        Guid idTemplateMasterCheck)
    {
        using var context = this.validator.CreateContext();

        var templateMasterCheck = await this.validator
            .TemplateMasterCheckDaIdAsync(
                context,
                Identity.From(idTemplateMasterCheck));

        // Same lookup as above, but the list comes from the control-model view query instead of
        // the management one.
        return await context.IfIsValidAsync(() => this.modelloControlloViewQuery
            .ModelliControlloPerTemplateMasterCheckAsync(
                templateMasterCheck.ForceGetValue()));
    }
}

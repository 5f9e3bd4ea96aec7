/*
 * Assembles the completed master-check data for a work sheet found by its DMC id, returning
 * Nothing whenever a lookup or check fails. Validation runs in two nested contexts. The outer one
 * covers only finding the work sheet. Once that sheet is unwrapped, an inner context collects the
 * state and completion-date checks plus the customer, vehicle and master-check lookups. Only when
 * the inner context also passes is the work delegated to IMasterCheckTerminatoQueryService, whose
 * result is written into a captured local.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public class MasterCheckQueryService : IMasterCheckQueryService
{
    private readonly IMasterCheckTerminatoQueryService masterCheckTerminatoQueryService;
    private readonly DmcApplicationServiceValidator validator;
    private readonly ICentroRepository centroRepository;

    public MasterCheckQueryService(
        IMasterCheckTerminatoQueryService masterCheckTerminatoQueryService,
        DmcApplicationServiceValidator validator,
        ICentroRepository centroRepository)
    {
        this.masterCheckTerminatoQueryService = masterCheckTerminatoQueryService;
        this.validator = validator;
        this.centroRepository = centroRepository;
    }

    public async Task<Maybe<ApiMasterCheckTerminatoDmcQueryModel>> DatiMasterCheckTerminato(
        Guid dmcId)
    {
        // Stays Nothing unless the innermost lambda runs and assigns it, so this is what the
        // method returns after any failed check.
        Maybe<ApiMasterCheckTerminatoDmcQueryModel> masterCheckResult = new Nothing<ApiMasterCheckTerminatoDmcQueryModel>();
        using var context = this.validator.CreateContext();

        var schedaLavoro = await this.validator
            .FindSchedaLavoroApiAsync(
                context,
                new Nothing<Centro>(),
                dmcId.ToString());

        await context.IfIsValidAsync(async () =>
        {
            var scheda = schedaLavoro.ForceGetValue();

            // A second context is needed because these checks depend on the sheet, which is
            // available only inside the outer lambda.
            using var internalContext = this.validator.CreateContext();

            this.validator.ValidaStatiSchedaValidi(
                internalContext,
                scheda,
                StatoSchedaDiLavoro.Terminata);
            this.validator.ValidaDataSchedaTerminata(
                internalContext,
                scheda);

            var cliente = await this.validator.FindClienteFromContextAsync(
                internalContext,
                new Nothing<Centro>(),
                scheda.IdCliente.ToString());
            var veicolo = await this.validator.FindVeicoloFromContextAsync(
                internalContext,
                new Nothing<Centro>(),
                scheda.IdVeicolo.GetValueOrDefault().ToString());
            // A null DmcId is replaced before parsing, so Parse always receives a string.
            var idMasterCheck = Identity.Parse(scheda.Identificativo.DmcId ?? string.Empty);
            var masterCheck = await this.validator.FindMasterCheckFromContextAsync(
                internalContext,
                idMasterCheck);

            // The centre is read from the repository directly rather than through the validator,
            // so this lookup is not recorded in the internal context.
            var centro = await this.centroRepository.FindAsync(
                Identity.From(scheda.IdCentro));

            await internalContext.IfIsValidAsync(async () =>
            {
                masterCheckResult = await this.masterCheckTerminatoQueryService
                    .MasterCheckTerminato(
                        centro.ForceGetValue(),
                        scheda,
                        cliente.ForceGetValue(),
                        veicolo.ForceGetValue(),
                        masterCheck.ForceGetValue());
            });
        });

        return masterCheckResult;
    }
}

/*
 * Switches a centro's work sheets between light and standard version after the centro itself
 * changes version. Each handler loads the centro named by the event and asks a view query for the
 * ids of the sheets to convert. It then handles each id inside the concurrency retry policy: it
 * reloads the sheet, looks up its client and vehicle, and gets the default master-check template
 * for centro, client and vehicle. When both sheet and template exist, it converts the sheet and
 * saves it. Sheets are processed one after another, so an exception that escapes the policy ends
 * the loop for the remaining ids.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Contracts.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Priberex.DmcPlus.CentroServizi.Domain.Services;
using Priberex.DmcPlus.Infrastructure.Services;
using NodaTime;
using Polly;

namespace Priberex.DmcPlus.CentroServizi.Domain.Handlers;

public class CentroModificatoEventHandler :
    IHandleDomainEventAsync<CentroModificatoDaVersioneStandardAVersioneLightEvent>,
    IHandleDomainEventAsync<CentroModificatoDaVersioneLightAVersioneStandardEvent>
{
    private readonly ICentroRepository centroRepository;
    private readonly ISchedaDiLavoroRepository schedaDiLavoroRepository;
    private readonly IClienteRepository clienteRepository;
    private readonly IVeicoloRepository veicoloRepository;
    private readonly ISchedaDiLavoroViewQuery schedaDiLavoroViewQuery;
    private readonly ITemplateMasterCheckService templateMasterCheckService;
    private readonly IPoliciesService policiesService;
    public CentroModificatoEventHandler(
        ICentroRepository centroRepository,
        ISchedaDiLavoroRepository schedaDiLavoroRepository,
        IClienteRepository clienteRepository,
        IVeicoloRepository veicoloRepository,
        ISchedaDiLavoroViewQuery schedaDiLavoroViewQuery,
        ITemplateMasterCheckService templateMasterCheckService,
        IPoliciesService policiesService)
    {
        this.centroRepository = centroRepository;
        this.schedaDiLavoroRepository = schedaDiLavoroRepository;
        this.clienteRepository = clienteRepository;
        this.veicoloRepository = veicoloRepository;
        this.schedaDiLavoroViewQuery = schedaDiLavoroViewQuery;
        this.templateMasterCheckService = templateMasterCheckService;
        this.policiesService = policiesService;
    }


    /// <summary>
    /// Standard to light: the query gets today's date, read from the local machine clock through
    /// DateTime.Today, and returns the non-light sheets in the inserted state to convert.
    /// </summary>
    public async Task HandleAsync(CentroModificatoDaVersioneStandardAVersioneLightEvent @event, CancellationToken cancellationToken = default)
    {
        var centro = await centroRepository.FindAsync(Identity.From(@event.Id));
        // A missing centro yields the empty fallback sequence, so the event then changes nothing.
        var idSchedeDaModificare = await centro.MatchAsync(
            async (Centro c) => await schedaDiLavoroViewQuery.IdsSchedeNonLightAPartireDalGiornoCorrenteInStatoInserito(c, LocalDate.FromDateTime(DateTime.Today)),
            Enumerable.Empty<Identity>());
        foreach (var idSchedaDaModificare in idSchedeDaModificare)
        {
            // Loading, converting and saving all run inside the policy, so each attempt reads the
            // sheet again instead of saving an instance loaded by an earlier failed attempt.
            await policiesService.RetryPolicyConcorrenza.ExecuteAsync(async () =>
            {
                var schedaDiLavoro = await schedaDiLavoroRepository.FindAsync(idSchedaDaModificare);
                var cliente = await schedaDiLavoro.BindAsync(async (SchedaDiLavoro s) => await clienteRepository.FindAsync(s.IdCliente));
                // A sheet without a vehicle id uses Identity.Empty for the lookup, and the
                // resulting optional vehicle is passed unchanged to the template service.
                var veicolo = await schedaDiLavoro.BindAsync(async (SchedaDiLavoro s) => await veicoloRepository.FindAsync(s.IdVeicolo.Else(Identity.Empty)));
                // The template is requested only when centro and client both exist. Unwrap
                // flattens the nested optional, so a missing centro, client or template all end as
                // no template.
                var templateMasterCheck = (await centro.CombineAsync(cliente, async (Centro c, Cliente cl) =>
                                       await templateMasterCheckService.TemplateMasterCheckPredefinitoAsync(c, cl, veicolo))).Unwrap();
                // The sheet is changed and saved only when it and the template are both present;
                // otherwise this id is skipped without error.
                await schedaDiLavoro.IfHasValueDoAsync(async s =>
                {
                    await templateMasterCheck.IfHasValueDoAsync(async t =>
                    {
                        s.PassaAVersioneLight(t);
                        await schedaDiLavoroRepository.SaveAsync(s);
                    });
                });
            });
        }
    }

    /// <summary>
    /// Light to standard: the query takes no date and returns the light sheets in the to-do state;
    /// each one goes through the same per-sheet steps as the opposite direction.
    /// </summary>
    public async Task HandleAsync(CentroModificatoDaVersioneLightAVersioneStandardEvent @event, CancellationToken cancellationToken = default)
    {
        Maybe<Centro> centro = await centroRepository.FindAsync(Identity.From(@event.Id));
        var idSchedeDaModificare = await centro.MatchAsync(
            async (Centro c) => await schedaDiLavoroViewQuery.IdsSchedeLightInStatoDaFare(c),
            Enumerable.Empty<Identity>());

        foreach (var idSchedaDaModificare in idSchedeDaModificare)
        {
            await policiesService.RetryPolicyConcorrenza.ExecuteAsync(async () =>
            {
                var schedaDiLavoro = await schedaDiLavoroRepository.FindAsync(idSchedaDaModificare);
                var cliente = await schedaDiLavoro.BindAsync(async (SchedaDiLavoro s) => await clienteRepository.FindAsync(s.IdCliente));
                var veicolo = await schedaDiLavoro.BindAsync(async (SchedaDiLavoro s) => await veicoloRepository.FindAsync(s.IdVeicolo.Else(Identity.Empty)));
                var templateMasterCheck = (await centro.CombineAsync(cliente, async (Centro c, Cliente cl) =>
                    await templateMasterCheckService.TemplateMasterCheckPredefinitoAsync(c, cl, veicolo))).Unwrap();
                await schedaDiLavoro.IfHasValueDoAsync(async s =>
                {
                    await templateMasterCheck.IfHasValueDoAsync(async t =>
                    {
                        s.PassaAVersioneStandard(t);
                        await schedaDiLavoroRepository.SaveAsync(s);
                    });
                });
            });
        }
    }
}

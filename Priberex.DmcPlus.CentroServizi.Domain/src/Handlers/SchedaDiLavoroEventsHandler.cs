/*
 * Reacts to two SchedaDiLavoro domain events by keeping the related MasterCheck and Cliente in
 * step with the scheda. When a scheda enters DaFare, any existing MasterCheck is replaced with a
 * newly built one, and the scheda's template then becomes the Cliente's default. When tyres are
 * handled, the existing MasterCheck is refreshed from the scheda. Each step reloads the scheda by
 * identity, so it acts on stored state rather than on the event payload. A step quietly does
 * nothing when the scheda, MasterCheck or Cliente is not found.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Contracts.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Factories;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Priberex.DmcPlus.Infrastructure.Services;

namespace Priberex.DmcPlus.CentroServizi.Domain.Handlers
{
    public class SchedaDiLavoroEventsHandler : IHandleDomainEventAsync<SchedaDiLavoroInStatoDaFareEvent>,
        IHandleDomainEventAsync<SchedaDiLavoroPneumaticiGestitiEvent>
    {
        private readonly ISchedaDiLavoroRepository schedaDiLavoroRepository;
        private readonly IMasterCheckRepository masterCheckRepository;
        private readonly IMasterCheckFactory masterCheckFactory;
        private readonly IClienteRepository clienteRepository;
        private readonly IPoliciesService policiesService;

        public SchedaDiLavoroEventsHandler(
            ISchedaDiLavoroRepository schedaDiLavoroRepository,
            IMasterCheckRepository masterCheckRepository,
            IMasterCheckFactory masterCheckFactory,
            IClienteRepository clienteRepository,
            IPoliciesService policiesService)
        {
            this.schedaDiLavoroRepository = schedaDiLavoroRepository;
            this.masterCheckRepository = masterCheckRepository;
            this.masterCheckFactory = masterCheckFactory;
            this.clienteRepository = clienteRepository;
            this.policiesService = policiesService;
        }

        /// <summary>
        /// The MasterCheck is rebuilt first and the Cliente's default template is updated second.
        /// Each helper reloads the scheda on its own, so one step doing nothing does not stop the
        /// other from running.
        /// </summary>
        public async Task HandleAsync(
            SchedaDiLavoroInStatoDaFareEvent @event,
            CancellationToken cancellationToken = default)
        {
            Identity idSchedaDiLavoro = Identity.From(@event.Id);
            await CreaMasterCheckSchedaDiLavoro(idSchedaDiLavoro);
            await AggiornaTemplateMasterCheckPredefinitoCliente(idSchedaDiLavoro);
        }

        public async Task HandleAsync(
            SchedaDiLavoroPneumaticiGestitiEvent @event,
            CancellationToken cancellationToken = default)
        {
            Identity idSchedaDiLavoro = Identity.From(@event.Id);
            await GestisciPneumaticiMasterCheck(idSchedaDiLavoro);
        }

        private async Task CreaMasterCheckSchedaDiLavoro(Identity idSchedaDiLavoro)
        {
            await (await schedaDiLavoroRepository.FindAsync(idSchedaDiLavoro)).IfHasValueDoAsync(async s =>
            {
                // The stored scheda, not the event, decides the state. If it is no longer DaFare,
                // no MasterCheck is deleted or created.
                if (s.Stato != StatoSchedaDiLavoro.DaFare)
                {
                    return;
                }

                // A MasterCheck already tied to this scheda is soft-deleted before the new one is
                // built. Re-entering DaFare therefore replaces the previous MasterCheck instead of
                // adding a second one.
                await (await masterCheckRepository.FindBySchedaDiLavoroAsync(s)).IfHasValueDoAsync(async m =>
                {
                    await masterCheckRepository.SoftDeleteAsync(m);
                    return;
                });

                // TryCrea returns a Maybe. When the factory yields no MasterCheck for this scheda,
                // nothing is saved and any earlier MasterCheck stays soft-deleted.
                await (await masterCheckFactory.TryCrea(s)).IfHasValueDoAsync(async m =>
                {
                    await masterCheckRepository.SaveAsync(m);
                    return;
                });
                return;
            });
        }

        /// <summary>
        /// Loads the scheda and its MasterCheck, lets UpdatePneumatici read from the scheda, and
        /// saves. If the scheda has no MasterCheck, the event has no effect.
        /// </summary>
        private async Task GestisciPneumaticiMasterCheck(Identity idSchedaDiLavoro)
        {
            await (await schedaDiLavoroRepository.FindAsync(idSchedaDiLavoro)).IfHasValueDoAsync(
                async s =>
                {
                    await (await masterCheckRepository.FindBySchedaDiLavoroAsync(s)).IfHasValueDoAsync(async m =>
                    {
                        m.UpdatePneumatici(s);
                        await masterCheckRepository.SaveAsync(m);
                    });
                });
        }

        private async Task AggiornaTemplateMasterCheckPredefinitoCliente(Identity idSchedaDiLavoro)
        {
            await (await schedaDiLavoroRepository.FindAsync(idSchedaDiLavoro)).IfHasValueDoAsync(
                async s =>
                {
                    // Light-version schede never change the Cliente's default template.
                    if (s.VersioneLight) return;
                    // The Cliente is loaded, modified and saved inside the concurrency retry
                    // policy lambda, so every retry starts from a freshly loaded Cliente. Loading
                    // it outside the lambda would make each retry repeat the save with the same
                    // stale copy.
                    await policiesService.RetryPolicyConcorrenza.ExecuteAsync(async () =>
                    {
                        await (await clienteRepository.FindAsync(s.IdCliente)).IfHasValueDoAsync(async c =>
                        {
                            c.ImpostaTemplateMasterCheckPredefinito(s.IdTemplateMasterCheck);
                            await clienteRepository.SaveAsync(c);
                        });
                    });
                });
        }
    }
}

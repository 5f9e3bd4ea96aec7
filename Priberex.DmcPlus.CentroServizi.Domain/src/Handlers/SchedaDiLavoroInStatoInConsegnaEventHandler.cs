/*
 * Terminates a scheda automatically once it reaches InConsegna, provided its Centro's
 * configuration asks for that. It follows a chain of lookups: the scheda, its Centro, the Centro's
 * ConfigurazioneCentro, the Centro's initial Addetto and the scheda's Cliente. The handler stops
 * quietly as soon as any link in the chain is missing. The whole chain runs inside the concurrency
 * retry policy, so each attempt starts from freshly loaded data.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.CentroServizi.Contracts.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Priberex.DmcPlus.Infrastructure.Services;

namespace Priberex.DmcPlus.CentroServizi.Domain.Handlers
{
    public sealed class SchedaDiLavoroInStatoInConsegnaEventHandler :
        IHandleDomainEventAsync<SchedaDiLavoroInStatoInConsegnaEvent>
    {
        private readonly IPoliciesService policiesService;
        private readonly ISchedaDiLavoroRepository schedaDiLavoroRepository;
        private readonly ICentroRepository centroRepository;
        private readonly IConfigurazioneCentroRepository configurazioneCentroRepository;
        private readonly IAddettoRepository addettoRepository;
        private readonly IClienteRepository clienteRepository;

        public SchedaDiLavoroInStatoInConsegnaEventHandler(
            IPoliciesService policiesService,
            ISchedaDiLavoroRepository schedaDiLavoroRepository,
            ICentroRepository centroRepository,
            IConfigurazioneCentroRepository configurazioneCentroRepository,
            IAddettoRepository addettoRepository,
            IClienteRepository clienteRepository)
        {
            this.policiesService = policiesService;
            this.schedaDiLavoroRepository = schedaDiLavoroRepository;
            this.centroRepository = centroRepository;
            this.configurazioneCentroRepository = configurazioneCentroRepository;
            this.addettoRepository = addettoRepository;
            this.clienteRepository = clienteRepository;
        }

        public async Task HandleAsync(
            SchedaDiLavoroInStatoInConsegnaEvent @event,
            CancellationToken cancellationToken = default)
        {
            await policiesService.RetryPolicyConcorrenza.ExecuteAsync(async () =>
            {
                // The event supplies only the identity; the scheda itself is reloaded on every
                // retry attempt.
                Maybe<SchedaDiLavoro> schedaDiLavoro =
                    await schedaDiLavoroRepository.FindAsync(Identity.From(@event.Id));

                // BindAsync short-circuits here. If the scheda is missing, both centro and
                // configurazioneCentro stay empty, and the block below never runs.
                Maybe<Centro> centro = await schedaDiLavoro
                    .BindAsync(async sdl => await centroRepository.FindAsync(sdl.IdCentro));

                Maybe<ConfigurazioneCentro> configurazioneCentro = await centro
                    .BindAsync(async c => await configurazioneCentroRepository.ConfigurazioneCentroAsync(c));

                await configurazioneCentro.IfHasValueDoAsync(async cc =>
                {
                    // ForceGetValue is reached only when configurazioneCentro has a value, which
                    // through the Bind chain means the scheda was found.
                    SchedaDiLavoro scheda = schedaDiLavoro.ForceGetValue();
                    // Both conditions must hold: the setting
                    // SpostaSchedeInStatoTerminatoAutomaticamente must be on, and the stored
                    // scheda must still be InConsegna. A scheda already moved to another state is
                    // left alone.
                    if (cc.SpostaSchedeInStatoTerminatoAutomaticamente &&
                        scheda.Stato == StatoSchedaDiLavoro.InConsegna)
                    {
                        // The Centro's initial Addetto is the one passed to TerminaSchedaDiLavoro.
                        // A Centro without one never gets schede terminated automatically.
                        await (await centro.BindAsync(async c => await addettoRepository.AddettoInizialeCentroAsync(c)))
                            .IfHasValueDoAsync(
                                async a =>
                                {
                                    await (await clienteRepository.FindAsync(scheda.IdCliente))
                                        .IfHasValueDoAsync(async c =>
                                        {
                                            // A DomainException raised by the termination rules is
                                            // caught, so it does not propagate out of the handler.
                                            // In that case the scheda is not saved and stays as it
                                            // was.
                                            try
                                            {
                                                scheda.TerminaSchedaDiLavoro(c, a, false, false);
                                                await schedaDiLavoroRepository.SaveAsync(scheda);
                                            }
                                            catch (DomainException)
                                            {
                                                return;
                                            }
                                        });
                                    return;
                                });
                    }
                    return;
                });
            });
        }
    }
}

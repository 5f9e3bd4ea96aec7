/*
 * Sets up a new centre's defaults once it has been created, in response to CentroCreatoEvent.
 * HandleAsync first resolves the system's default master-check template and the centre itself, and
 * loads the standard service models. Only when both the centre and the template are found does it
 * run three steps in order: save a centre configuration, save a service-model template filled with
 * the standard models, and save a default Accettatore staff member. Each step is passed to
 * RetryPolicyConcorrenza.ExecuteAsync on its own, so a rerun repeats only that step's work.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Contracts.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Factories;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Priberex.DmcPlus.Infrastructure.Services;

namespace Priberex.DmcPlus.CentroServizi.Domain.Handlers;

public class CentroCreatoEventHandler : IHandleDomainEventAsync<CentroCreatoEvent>
{
    private readonly ICentroRepository centroRepository;
    private readonly IConfigurazioneSistemaRepository configurazioneSistemaRepository;
    private readonly IConfigurazioneCentroRepository configurazioneCentroRepository;
    private readonly IConfigurazioneCentroFactory configurazioneCentroFactory;
    private readonly ITemplateMasterCheckRepository templateMasterCheckRepository;
    private readonly ITemplateModelliServiziRepository templateModelliServiziRepository;
    private readonly ITemplateModelliServiziFactory templateModelliServiziFactory;
    private readonly IModelloServizioRepository modelloServizioRepository;
    private readonly IAddettoRepository addettoRepository;
    private readonly IAddettoFactory addettoFactory;
    private readonly IPoliciesService policiesService;

    public CentroCreatoEventHandler(ICentroRepository centroRepository, IConfigurazioneSistemaRepository configurazioneSistemaRepository, IConfigurazioneCentroRepository configurazioneCentroRepository, IConfigurazioneCentroFactory configurazioneCentroFactory, ITemplateMasterCheckRepository templateMasterCheckRepository, ITemplateModelliServiziRepository templateModelliServiziRepository, ITemplateModelliServiziFactory templateModelliServiziFactory, IModelloServizioRepository modelloServizioRepository, IAddettoRepository addettoRepository, IAddettoFactory addettoFactory, IPoliciesService policiesService)
    {
        this.centroRepository = centroRepository;
        this.configurazioneSistemaRepository = configurazioneSistemaRepository;
        this.configurazioneCentroRepository = configurazioneCentroRepository;
        this.configurazioneCentroFactory = configurazioneCentroFactory;
        this.templateMasterCheckRepository = templateMasterCheckRepository;
        this.templateModelliServiziRepository = templateModelliServiziRepository;
        this.templateModelliServiziFactory = templateModelliServiziFactory;
        this.modelloServizioRepository = modelloServizioRepository;
        this.addettoRepository = addettoRepository;
        this.addettoFactory = addettoFactory;
        this.policiesService = policiesService;
    }

    public async Task HandleAsync(CentroCreatoEvent @event, CancellationToken cancellationToken = default)
    {
        // Two awaits are needed because BindAsync runs on the awaited system configuration. The
        // result is empty when there is no system configuration or when no template matches
        // IdTemplateMasterCheckPredefinito.
        Maybe<TemplateMasterCheck> templateMasterCheckPredefinito = await (await configurazioneSistemaRepository
            .ConfigurazioneSistemaAsync())
            .BindAsync(async cs => await templateMasterCheckRepository.FindAsync(cs.IdTemplateMasterCheckPredefinito));

        // The event carries only the raw id, so the centre is loaded fresh from the repository.
        Maybe<Centro> centro = await centroRepository.FindAsync(Identity.From(@event.Id));
        // The standard models are loaded once, outside every retry, and the same sequence is
        // reused by each attempt of the template step.
        IEnumerable<ModelloServizio> modelliServizi = await modelloServizioRepository.ModelliServizioStandardAsync();

        // If either Maybe is empty, the handler returns without creating anything and raises no
        // error.
        await centro.IfHasValueDoAsync(async c =>
        {
            await templateMasterCheckPredefinito.IfHasValueDoAsync(async templateMasterCheck =>
            {
                // creazione configurazione centro
                await policiesService.RetryPolicyConcorrenza.ExecuteAsync(async () =>
                {
                    // The factory is called inside the lambda, so every attempt builds a new
                    // configuration object rather than resaving a previous one.
                    ConfigurazioneCentro configurazione = await configurazioneCentroFactory.Crea(c, templateMasterCheck);
                    await configurazioneCentroRepository.SaveAsync(configurazione);
                });

                // creazione template servizi con servizi standard
                await policiesService.RetryPolicyConcorrenza.ExecuteAsync(async () =>
                {
                    TemplateModelliServizi template = await templateModelliServiziFactory.Crea(c);
                    // Select is lazy, so the standard models are mapped to template components
                    // again on each attempt.
                    IEnumerable<ModelloServizioTemplateModelliServizi> componenti = modelliServizi
                        .Select(m => ModelloServizioTemplateModelliServizi.FromModello(m));

                    template.ImpostaTemplateModelliServizi(componenti);
                    await templateModelliServiziRepository.SaveAsync(template);
                });

                // creazione Accettatore default
                await policiesService.RetryPolicyConcorrenza.ExecuteAsync(async () =>
                {
                    // The staff member always gets the fixed name and surname strings and the
                    // Accettatore role. An exception escaping an earlier step stops this step from
                    // running.
                    Addetto addetto = addettoFactory.Crea(c, "Addetto", "Accettatore", RuoloAddetto.Accettatore);

                    await addettoRepository.SaveAsync(addetto);
                });
            });
        });
    }
}

using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

namespace Priberex.DmcPlus.CentroServizi.Domain.Services;

/// <summary>
/// Chooses the master check template proposed for a new work order.
/// A centre on the light version gets the system's light template (the one that raises problems
/// when the centre enables them). Otherwise, in this order: the template of the vehicle's fuel type,
/// when the centre asks for it; the customer's last template, while it is active and the centre
/// still uses it; the centre's default; the system's default.
/// </summary>
internal class TemplateMasterCheckService : ITemplateMasterCheckService
{
    private readonly IConfigurazioneSistemaRepository configurazioneSistemaRepository;
    private readonly IConfigurazioneCentroRepository configurazioneCentroRepository;
    private readonly ITemplateMasterCheckRepository templateMasterCheckRepository;

    public TemplateMasterCheckService(IConfigurazioneSistemaRepository configurazioneSistemaRepository,
        IConfigurazioneCentroRepository configurazioneCentroRepository, ITemplateMasterCheckRepository templateMasterCheckRepository)
    {
        this.configurazioneSistemaRepository = configurazioneSistemaRepository;
        this.configurazioneCentroRepository = configurazioneCentroRepository;
        this.templateMasterCheckRepository = templateMasterCheckRepository;
    }

    public async Task<Maybe<TemplateMasterCheck>> TemplateMasterCheckPredefinitoAsync(Centro centro, Cliente cliente, Maybe<Veicolo> veicolo)
    {
        var configurazioneSistema = await configurazioneSistemaRepository.ConfigurazioneSistemaAsync();
        var configurazioneCentro = await configurazioneCentroRepository.ConfigurazioneCentroAsync(centro);

        if (centro.UsaVersioneLight)
        {
            var abilitaProblemi = configurazioneCentro.Match(c => c.AbilitaGenerazioneProblemiVersioneLight, false);
            return await configurazioneSistema.BindAsync(s => templateMasterCheckRepository.FindAsync(abilitaProblemi
                ? s.IdTemplateMasterCheckVersioneLightAbilitaProblemi
                : s.IdTemplateMasterCheckVersioneLight));
        }

        var idTipoAlimentazione = configurazioneCentro.Match(c => c.ProponiTemplateMasterCheckInBaseAlTipoAlimentazione, false)
            ? veicolo.Bind(v => v.Informazioni).Bind(i => i.IdTipoAlimentazione)
            : new Nothing<Identity>();
        var template = await idTipoAlimentazione.BindAsync(id => templateMasterCheckRepository.FindByTipoAlimentazioneAsync(centro, id));

        if (template.IsNothing)
        {
            template = (await cliente.IdTemplateMasterCheckPredefinito.BindAsync(id => templateMasterCheckRepository.TemplateCentroPerIdAsync(id, centro)))
                .Bind(t => UtilizzabileDalCentro(t, centro, configurazioneCentro) ? t.ToMaybe() : new Nothing<TemplateMasterCheck>());
        }

        if (template.IsNothing)
        {
            template = await configurazioneCentro.BindAsync(c => templateMasterCheckRepository.FindAsync(c.IdTemplateMasterCheckPredefinito));
        }

        if (template.IsNothing)
        {
            template = await configurazioneSistema.BindAsync(s => templateMasterCheckRepository.FindAsync(s.IdTemplateMasterCheckPredefinito));
        }

        return template;
    }

    private static bool UtilizzabileDalCentro(TemplateMasterCheck template, Centro centro, Maybe<ConfigurazioneCentro> configurazioneCentro) =>
        template.Stato == StatoTemplateMasterCheck.Attivo
        && template.IdCentro.Match(id => id == centro.Id, true)
        && configurazioneCentro.Match(c => c.IdsTemplateMasterCheckUtilizzati.Contains(template.Id), true);
}

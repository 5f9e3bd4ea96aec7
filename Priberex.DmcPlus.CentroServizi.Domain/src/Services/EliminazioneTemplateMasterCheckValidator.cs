/*
 * Checks a master check template before it is deleted. The template's id is first compared with
 * the three ids in the system configuration (default, light, and light with problems enabled).
 * Only when none of them matches is the view query asked whether at least one centre uses the
 * template. Either case is reported as TMC-01.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

namespace Priberex.DmcPlus.CentroServizi.Domain.Services;

/// <summary>
/// A template in use by a centre, or named by the system configuration, cannot be deleted.
/// </summary>
internal class EliminazioneTemplateMasterCheckValidator : IEliminazioneTemplateMasterCheckValidator
{
    private readonly IGestioneTemplateMasterCheckViewQuery gestioneTemplateMasterCheckViewQuery;
    private readonly IConfigurazioneSistemaRepository configurazioneSistemaRepository;
    private readonly ValidatoriErrorNotificationHandler handler = new();

    public EliminazioneTemplateMasterCheckValidator(IGestioneTemplateMasterCheckViewQuery gestioneTemplateMasterCheckViewQuery,
        IConfigurazioneSistemaRepository configurazioneSistemaRepository)
    {
        this.gestioneTemplateMasterCheckViewQuery = gestioneTemplateMasterCheckViewQuery;
        this.configurazioneSistemaRepository = configurazioneSistemaRepository;
    }

    public async Task ValidateAsync(TemplateMasterCheck aggregate)
    {
        // When no system configuration is stored, Match returns false, so the template counts as
        // unused by the system and the decision falls to the centre query.
        var usatoDalSistema = (await configurazioneSistemaRepository.ConfigurazioneSistemaAsync()).Match(c =>
            c.IdTemplateMasterCheckPredefinito == aggregate.Id
            || c.IdTemplateMasterCheckVersioneLight == aggregate.Id
            || c.IdTemplateMasterCheckVersioneLightAbilitaProblemi == aggregate.Id, false);
        // The || short-circuits, so the database query is skipped when the system configuration
        // already names this template.
        var usato = usatoDalSistema || await gestioneTemplateMasterCheckViewQuery.TemplateMasterCheckUtilizzatoDaAlmenoUnCentroAsync(aggregate.Id);
        handler.Verifica(usato, handler.HandleTemplateMasterCheckUtilizzato);
    }
}

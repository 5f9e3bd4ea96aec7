using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

/// <summary>
/// The new configuration gets one SMS setting per notification type (manual send, no text, no
/// delay, no time window), because each work order needs exactly one per type, and the default
/// template is also the first template the centre uses.
/// </summary>
internal class ConfigurazioneCentroFactory : IConfigurazioneCentroFactory
{
    public Task<ConfigurazioneCentro> Crea(Centro centro, TemplateMasterCheck templateMasterCheckPredefinito)
    {
        var configurazioniNotificheSms = TipoNotificaSms.GetAll()
            .Select(t => new ConfigurazioneNotificaSms(t, string.Empty, false, 0, null, null));

        var configurazione = new ConfigurazioneCentro(Identity.NewIdentity(), centro, templateMasterCheckPredefinito, configurazioniNotificheSms);
        configurazione.UtilizzaTemplateMasterCheckPerCentro(templateMasterCheckPredefinito);

        return Task.FromResult(configurazione);
    }
}

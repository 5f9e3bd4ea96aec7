/*
 * Creates the system configuration with a fresh identity, a culture and three master check
 * templates, all passed to the constructor in the order they are received.
 */
using System.Globalization;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

internal class ConfigurazioneSistemaFactory : IConfigurazioneSistemaFactory
{
    public ConfigurazioneSistema Crea(CultureInfo lingua, TemplateMasterCheck templateMasterCheckPredefinito,
        TemplateMasterCheck templateMasterCheckVersioneLight, TemplateMasterCheck templateMasterCheckVersioneLightAbilitaProblemi) =>
        new(Identity.NewIdentity(), lingua, templateMasterCheckPredefinito, templateMasterCheckVersioneLight,
            templateMasterCheckVersioneLightAbilitaProblemi);
}

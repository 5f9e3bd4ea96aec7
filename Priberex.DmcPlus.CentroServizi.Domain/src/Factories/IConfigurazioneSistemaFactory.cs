/*
 * Declares creation of the ConfigurazioneSistema from a CultureInfo language and three templates:
 * templateMasterCheckPredefinito, templateMasterCheckVersioneLight and
 * templateMasterCheckVersioneLightAbilitaProblemi.
 */
using System.Globalization;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories
{
    public interface IConfigurazioneSistemaFactory
    {
        ConfigurazioneSistema Crea(
            CultureInfo lingua,
            TemplateMasterCheck templateMasterCheckPredefinito,
            TemplateMasterCheck templateMasterCheckVersioneLight,
            TemplateMasterCheck templateMasterCheckVersioneLightAbilitaProblemi);
    }
}

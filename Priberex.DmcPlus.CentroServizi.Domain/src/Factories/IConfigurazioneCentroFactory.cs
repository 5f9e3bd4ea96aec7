/*
 * Declares asynchronous creation of the ConfigurazioneCentro for a Centro, given the
 * TemplateMasterCheck that serves as its default.
 */
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories
{
    public interface IConfigurazioneCentroFactory
    {
        Task<ConfigurazioneCentro> Crea(
            Centro centro,
            TemplateMasterCheck templateMasterCheckPredefinito);
    }
}

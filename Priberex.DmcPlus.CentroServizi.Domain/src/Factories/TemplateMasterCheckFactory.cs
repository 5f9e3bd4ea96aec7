using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

/// <summary>
/// A clone copies the checks of the original; its fuel types are not copied, so the clone is not
/// proposed for the same vehicles as the original.
/// </summary>
internal class TemplateMasterCheckFactory : ITemplateMasterCheckFactory
{
    public TemplateMasterCheck CreaGlobale(CodiceTemplateMasterCheck codice, string nome) =>
        new(Identity.NewIdentity(), codice, nome);

    public TemplateMasterCheck CreaPerCentro(Centro centro, CodiceTemplateMasterCheck codice, string nome) =>
        new(Identity.NewIdentity(), centro, codice, nome);

    public TemplateMasterCheck ClonaGlobale(TemplateMasterCheck templateMasterCheckOriginale, CodiceTemplateMasterCheck codice, string nome)
    {
        var template = CreaGlobale(codice, nome);
        template.ImpostaControlli(templateMasterCheckOriginale.Controlli);
        return template;
    }

    public TemplateMasterCheck ClonaPerCentro(Centro centro, TemplateMasterCheck templateMasterCheckOriginale, CodiceTemplateMasterCheck codice, string nome)
    {
        var template = CreaPerCentro(centro, codice, nome);
        template.ImpostaControlli(templateMasterCheckOriginale.Controlli);
        return template;
    }
}

/*
 * Declares creation and cloning of TemplateMasterCheck, each in a global form and a per-Centro
 * form. Every method needs a new code and name.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

public interface ITemplateMasterCheckFactory
{
    TemplateMasterCheck CreaGlobale(CodiceTemplateMasterCheck codice, string nome);
    
    TemplateMasterCheck CreaPerCentro(Centro centro, CodiceTemplateMasterCheck codice, string nome);
    
    /// <summary>
    /// The clone methods take the existing template to copy from, alongside the new code and name.
    /// </summary>
    TemplateMasterCheck ClonaGlobale(TemplateMasterCheck templateMasterCheckOriginale, CodiceTemplateMasterCheck codice, string nome);

    TemplateMasterCheck ClonaPerCentro(Centro centro, TemplateMasterCheck templateMasterCheckOriginale, CodiceTemplateMasterCheck codice, string nome);
}

/*
 * Declares ModelloControlloMasterCheck persistence. The template lookup returns each control model
 * paired with its order and mandatory flag for that template, and the code lookup returns one
 * model unwrapped.
 */
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Repositories;

public interface IModelloControlloMasterCheckRepository : IRaiseEventsAuditedRepository<ModelloControlloMasterCheck>, DddInfrastructure.Core.IRepository<ModelloControlloMasterCheck>
{
    Task<IEnumerable<(ModelloControlloMasterCheck ModelloControllo, int Ordine, bool Obbligatorio)>> FindByTemplate(TemplateMasterCheck template);

    Task<ModelloControlloMasterCheck> FindByCodice(string codice);
}

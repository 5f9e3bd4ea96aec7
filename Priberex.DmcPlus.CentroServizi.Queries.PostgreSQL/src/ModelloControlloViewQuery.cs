/*
 * Lists the control models linked to a given master-check template as summary records. The
 * database filters ModelloControlloView rows by template id, ToListAsync loads them, and each row
 * is then mapped in memory to a RiepilogoModelloControlloTemplateMasterCheck.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL
{
    public class ModelloControlloViewQuery :
        EFQuery<ModelloControlloView>,
        IModelloControlloViewQuery
    {
        public ModelloControlloViewQuery(IDbContextAccess dbContextAccess) : base(dbContextAccess)
        {
        }

        /// <summary>
        /// Only the template's Id is read, and a template with no matching rows yields an empty
        /// sequence.
        /// </summary>
        public async Task<IEnumerable<RiepilogoModelloControlloTemplateMasterCheck>> ModelliControlloPerTemplateMasterCheckAsync(TemplateMasterCheck templateMasterCheck)
        {
            var models = await BuildQuery()
               .Where(x => x.IdTemplateMasterCheck == templateMasterCheck.Id)
               .ToListAsync();

            // The final argument is true when IdCentroModelloControllo has a value and false
            // otherwise, so the summary gets the flag without the identifier itself.
            return models.Select(x => new RiepilogoModelloControlloTemplateMasterCheck(x.Id.Value, x.Codice, x.Nome, x.Testo, x.CodiceTipo, x.CodiceStato, x.IdTemplateMasterCheck.Value, x.Ordine, x.Obbligatorio, x.IdCentroModelloControllo.HasValue));
        }
    }
}

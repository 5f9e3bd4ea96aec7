/*
 * Reads MasterCheck records from PostgreSQL through Entity Framework Core, on an audited base
 * repository that also takes the current user and the domain event bus. Two finders look up one
 * non-deleted check by its work sheet, given either the SchedaDiLavoro or its Identity. Two bulk
 * queries use JSON containment to select checks whose negative outcomes hold a Foto object: one
 * searches the tyre, brake and lamp columns, the other the child Controlli.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DddInfrastructure.Events;
using Priberex.DddInfrastructure.Events.EF;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL
{
    using Domain.Model.Aggregates;
    using Domain.Repositories;

    public class MasterCheckRepository : RaiseEventsAuditedEFRepository<MasterCheck>, IMasterCheckRepository
    {
        /// <summary>
        /// Kept so the JSON queries can build their own LINQ over the DbSet instead of going
        /// through FindByQueryAsync.
        /// </summary>
        private readonly IDbContextAccess dbContextAccess;

        public MasterCheckRepository(IDbContextAccess dbContextAccess, ICurrentUserInfoProvider currentUserInfoProvider,
            IDomainEventBus domainEventBus) : base(dbContextAccess, currentUserInfoProvider, domainEventBus)
        {
            this.dbContextAccess = dbContextAccess;
        }

        public async Task<Maybe<MasterCheck>> FindBySchedaDiLavoroAsync(SchedaDiLavoro schedaDiLavoro)
        {
            // Soft-deleted checks are excluded, and only the sheet's Id is read from the argument.
            return await FindByQueryAsync(x =>
                !x.Deleted && x.IdSchedaDiLavoro == schedaDiLavoro.Id);
        }

        public async Task<Maybe<MasterCheck>> FindByIdSchedaDiLavoroAsync(Identity idSchedaDiLavoro)
        {
            return await FindByQueryAsync(x =>
                !x.Deleted && x.IdSchedaDiLavoro == idSchedaDiLavoro);
        }
        
        public async Task<IEnumerable<MasterCheck>> FindConVecchieFoto()
        {
            // Each literal is a containment pattern. A one-element array matches when any element
            // of the stored array contains it, and the empty object at Foto.Value matches any
            // object there, so photo content is never compared.
            var valoreVuotoInUso = "{\"ControlliPneumaticiInUso\" : [{\"CondizionePneumatico\": {\"EsitoNegativo\": {\"Value\" : {\"Foto\": {\"Value\": {}}}}}}]}";
            var valoreVuotoSmontati = "{\"ControlliPneumaticiSmontati\" : [{\"CondizionePneumatico\": {\"EsitoNegativo\": {\"Value\" : {\"Foto\": {\"Value\": {}}}}}}]}";
            var valoreVuotoDiscoFreno = "{\"ControlliFreni\": [{\"EsitoControlloDiscoFreno\": {\"Value\": {\"EsitoNegativo\": {\"Value\" : {\"Foto\": {\"Value\": {}}}}}}}]}";
            var valoreVuotoPastiglieFreno = "{\"ControlliFreni\": [{\"EsitoControlloPastigliaFreno\": {\"Value\": {\"EsitoNegativo\": {\"Value\" : {\"Foto\": {\"Value\": {}}}}}}}]}";
            var valoreVuotoLampade = "{\"Lampade\": [{\"Controlli\": [{\"EsitoNegativo\": {\"Value\" : {\"Foto\": {\"Value\": {}}}}}]}]}";
            
            // The five patterns are joined with OR, so a check qualifies when any single column
            // matches, and all matching rows are loaded into a list.
            return await dbContextAccess.GetDbSet<MasterCheck>().Where(
                v => EF.Functions.JsonContains(v.ControlloPneumatici, valoreVuotoInUso) ||
                     EF.Functions.JsonContains(v.ControlloPneumatici, valoreVuotoSmontati) ||
                     EF.Functions.JsonContains(v.ControlloFreni, valoreVuotoDiscoFreno) ||
                     EF.Functions.JsonContains(v.ControlloFreni, valoreVuotoPastiglieFreno) ||
                     EF.Functions.JsonContains(v.ControlloLampade, valoreVuotoLampade)).ToListAsync();
        }
        
        public async Task<IEnumerable<MasterCheck>> FindConControlliConVecchieFoto()
        {
            var valoreVuoto = "{\"Value\": {\"EsitoNegativo\": {\"Value\" : {\"Foto\": {\"Value\": {}}}}}}";
            
            // Include loads each check's Controlli along with it, and Any keeps a check when at
            // least one child Esito contains the pattern.
            return await dbContextAccess.GetDbSet<MasterCheck>().Include(x => x.Controlli)
                .Where(v => v.Controlli.Any(x => EF.Functions.JsonContains(
                    x.Esito, valoreVuoto)))
                .ToListAsync();
        }
    }
}

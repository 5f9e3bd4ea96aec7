/*
 * Stores ModelloControlloMasterCheck aggregates through an audited Entity Framework repository
 * base that also raises domain events. It adds lookup by code and by template, plus validation
 * before update and removal. FindByTemplate loads in one query all models that a template's
 * controls point to, then pairs each with that control's order and mandatory flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DddInfrastructure.Events;
using Priberex.DddInfrastructure.Events.EF;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Priberex.DmcPlus.CentroServizi.Domain.Services;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL
{
    public class ModelloControlloMasterCheckRepository : RaiseEventsAuditedEFRepository<ModelloControlloMasterCheck>,
        IModelloControlloMasterCheckRepository
    {
        private readonly IModelloControlloMasterCheckValidator validator;
        private readonly IEliminazioneModelloControlloValidator eliminazioneModelloControlloValidator;

        public ModelloControlloMasterCheckRepository(IModelloControlloMasterCheckValidator validator,
            IEliminazioneModelloControlloValidator eliminazioneModelloControlloValidator,
            IDbContextAccess dbContextAccess,
            ICurrentUserInfoProvider currentUserInfoProvider,
            IDomainEventBus domainEventBus) 
            : base(dbContextAccess, currentUserInfoProvider, domainEventBus)
        {
            this.validator = validator;
            this.eliminazioneModelloControlloValidator = eliminazioneModelloControlloValidator;
        }
        
        public async Task<ModelloControlloMasterCheck> FindByCodice(string codice)
        {
            // The string is parsed into a CodiceControlloMasterCheck so it is compared as the
            // value object. FirstOrDefaultAsync yields null when no model matches.
            return await BuildBaseQuery()
                .FirstOrDefaultAsync(x => x.Codice == CodiceControlloMasterCheck.Parse(codice));
        }
        
        public async Task<IEnumerable<(ModelloControlloMasterCheck ModelloControllo, int Ordine, bool Obbligatorio)>>
            FindByTemplate(TemplateMasterCheck template)
        {
            var controlliDaModello = template.ControlliDaModello();
            // Controls without a model id map to Identity.Empty, so every entry gives a value for
            // the Contains filter below.
            var ids = controlliDaModello.Select(m => m.IdModelloControlloMasterCheck.Match(x => x, Identity.Empty));
            
            // AsNoTracking: the loaded models are not tracked by the context, so changes to them
            // are not saved through it.
            var result = await BuildBaseQuery()
                .AsNoTracking()
                .Where(x => ids.Contains(x.Id))
                .ToListAsync();
            // Each model takes Ordine and Obbligatorio from the first control naming it. With
            // controls A(1), B(2), A(3), A gets 1 and appears once. Result order follows the
            // query, not Ordine.
            return result
                .Select(x => (x,
                controlliDaModello.First(c => c.IdModelloControlloMasterCheck.Match(b => b, Identity.Empty) == x.Id).Ordine,
                controlliDaModello.First(c => c.IdModelloControlloMasterCheck.Match(m => m, Identity.Empty) == x.Id).Obbligatorio));
        }
    
        protected override async Task OnBeforeUpdateAsync(ModelloControlloMasterCheck aggregate)
        {
            // The base hook runs before the aggregate is validated for update.
            await base.OnBeforeUpdateAsync(aggregate);
            await validator.ValidateAsync(aggregate);
        }

        protected override async Task OnBeforeRemoveAsync(ModelloControlloMasterCheck aggregate)
        {
            // The base hook runs before the removal-specific validator checks the aggregate.
            await base.OnBeforeRemoveAsync(aggregate);
            await eliminazioneModelloControlloValidator.ValidateAsync(aggregate);
        }
    }
}

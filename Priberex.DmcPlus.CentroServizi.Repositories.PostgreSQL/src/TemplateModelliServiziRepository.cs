using System.Linq.Expressions;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DddInfrastructure.Events;
using Priberex.DddInfrastructure.Events.EF;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL
{
    /// <summary>
    /// Repository per template modelli servizi
    /// </summary>
    public class TemplateModelliServiziRepository : RaiseEventsAuditedEFRepository<TemplateModelliServizi>, ITemplateModelliServiziRepository
    {
        /// <inheritdoc/>       
        public TemplateModelliServiziRepository(IDbContextAccess dbContextAccess, ICurrentUserInfoProvider currentUserInfoProvider, IDomainEventBus domainEventBus) : base(dbContextAccess,  currentUserInfoProvider, domainEventBus)
        {
        }
        /// <summary>
        /// Verifica l'esistenza di template modelli servizi per il centro indicato
        /// </summary>
        /// <param name="idCentro">Riferimento al centro a cui sono associate le impostazioni</param>
        public async Task<bool> EsisteTemplateModelliServiziPerCentroAsync(Identity idCentro)
        {
            // The query is not tracked because only existence is checked: AnyAsync asks the
            // database whether a matching row exists and loads no entity.
            return await BuildBaseQuery(true).AsNoTracking().AnyAsync(x => x.IdCentro == idCentro);
        }
        
        /// <summary>
        /// Recupera i template modelli servizi per il centro specificato
        /// </summary>
        /// <remarks>Se non è presente, viene restituito un Nothing</remarks>
        public async Task<Maybe<TemplateModelliServizi>> FindPerCentroAsync(Centro? centro)
        {
            // Unlike the existence check, this query is tracked, so changes the caller makes to
            // the returned aggregate can be saved through this repository.
            var result = await BuildBaseQuery(true).FirstOrDefaultAsync(x => x.IdCentro == centro.Id);
            if (result is not null)
            {
                return result.ToMaybe();
            }

            // Absence is reported as Nothing rather than null, so callers must handle the missing
            // case through Maybe.
            return new Nothing<TemplateModelliServizi>();
        }
    }
}

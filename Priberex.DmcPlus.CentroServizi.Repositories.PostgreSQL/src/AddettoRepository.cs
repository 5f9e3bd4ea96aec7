/*
 * Reads Addetto records for one Centro through the base repository's query, filtering out deleted
 * rows and, in two lookups, non-active ones. Each method wraps its result in Maybe, so a miss
 * gives an empty value instead of null.
 */
namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL
{
    using System;
    using System.Linq;
    using Domain.Model.Aggregates;
    using Domain.Model.ValueObjects;
    using Domain.Repositories;
    using Microsoft.EntityFrameworkCore;
    using System.Threading.Tasks;
    using DddInfrastructure.Core;
    using DddInfrastructure.EF;
    using DddInfrastructure.Events;
    using DddInfrastructure.Events.EF;

    public class AddettoRepository : RaiseEventsAuditedEFRepository<Addetto>, IAddettoRepository
    {
        public AddettoRepository(IDbContextAccess dbContextAccess, ICurrentUserInfoProvider currentUserInfoProvider, IDomainEventBus domainEventBus)
            : base(dbContextAccess, currentUserInfoProvider, domainEventBus)
        {
        }

        /// <summary>
        /// L'addetto di uno specifico centro selezionato tramite id
        /// </summary>
        public async Task<Maybe<Addetto>> AddettoCentroPerIdAsync(Identity id, Centro centro)
        {
            // The id must also belong to the given centro, so an existing id from another centro
            // yields an empty Maybe.
            return (await BuildBaseQuery(true)
                .FirstOrDefaultAsync(x => !x.Deleted
                                     && x.IdCentro == centro.Id
                                     && x.Id == id))
                .ToMaybe();
        }

        /// <summary>
        /// L'addetto iniziale di un centro: l'accettatore attivo se presente, altrimenti il primo addetto attivo
        /// </summary>
        public async Task<Maybe<Addetto>> AddettoInizialeCentroAsync(Centro centro)
        {
            var query = BuildBaseQuery(true)
                .Where(x => !x.Deleted
                        && x.IdCentro == centro.Id
                        && x.Stato == StatoAddetto.Attivo);

            // The shared query stays deferred, so each FirstOrDefaultAsync is its own database
            // round trip. With no ordering applied, which row comes first is left to the database.
            var accettatore = await query
                .Where(x => x.Ruolo == RuoloAddetto.Accettatore)
                .FirstOrDefaultAsync();

            if (accettatore != null)
                return accettatore.ToMaybe();

            return (await query.FirstOrDefaultAsync()).ToMaybe();
        }

        public async Task<Maybe<Addetto>> FindByCognomeNome(Centro centro, string addettoAssegnato)
        {
            // All active addetti of the centro are loaded, then matched in memory against Cognome,
            // a space, then Nome (Cognome "X", Nome "Y" give "X Y"), case-sensitively.
            var addetto = (await BuildBaseQuery(true)
                .Where(x => !x.Deleted
                        && x.IdCentro == centro.Id
                        && x.Stato == StatoAddetto.Attivo)
                .ToListAsync()).FirstOrDefault(x => (x.Cognome + " " + x.Nome).Equals(addettoAssegnato, StringComparison.InvariantCulture));

            return addetto.ToMaybe();
        }
    }
}

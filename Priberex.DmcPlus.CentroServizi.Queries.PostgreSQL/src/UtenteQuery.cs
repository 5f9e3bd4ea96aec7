/*
 * Loads one Utente aggregate by identity and flattens it into a DettaglioUtente of plain values,
 * or returns Nothing when no user has that id.
 */
using System.Linq;
using System.Threading.Tasks;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL
{
    public class UtenteQuery : EFAggregateRootQuery<Utente>, IUtenteQuery
    {
        public UtenteQuery(IDbContextAccess dbContextAccess) : base(dbContextAccess)
        {
        }

        public async Task<Maybe<DettaglioUtente>> DettaglioUtenteAsync(Identity id)
        {
            var utente = await this.BuildQuery()
                .FirstOrDefaultAsync(c => c.Id == id);

            // The value objects are unwrapped: Username to its Value, Email to its address,
            // Profilo to its code, and every centre identity to its raw value in a new list.
            return utente is not null
                ? new DettaglioUtente(utente.Id.Value, utente.Denominazione, utente.Username.Value,
                    utente.Email.IndirizzoEmail, utente.Profilo.Codice, utente.Abilitato, utente.IdsCentri.Select(x => x.Value).ToList()).ToMaybe()
                : new Nothing<DettaglioUtente>();
        }
    }
}

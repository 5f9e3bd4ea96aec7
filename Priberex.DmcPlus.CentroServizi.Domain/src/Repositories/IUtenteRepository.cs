/*
 * Declares Utente persistence with a single Maybe-wrapped lookup by the Username value object, the
 * same signature shape IUtenteApiRepository uses.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Repositories;

public interface IUtenteRepository : IRaiseEventsAuditedRepository<Utente>, DddInfrastructure.Core.IRepository<Utente>
{
    Task<Maybe<Utente>> FindByUsernameAsync(Username username);
}

/*
 * Declares UtenteApi persistence with Maybe-wrapped lookups by Username and by ResetPasswordToken;
 * both keys are value objects rather than raw strings, so callers must build them first.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Repositories;

public interface IUtenteApiRepository : IRaiseEventsAuditedRepository<UtenteApi>, DddInfrastructure.Core.IRepository<UtenteApi>
{
    Task<Maybe<UtenteApi>> FindByUsernameAsync(Username username);

    Task<Maybe<UtenteApi>> FindByTokenResetPassword(ResetPasswordToken token);
}

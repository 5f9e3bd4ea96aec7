using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

/// <summary>
/// The user's constructor takes the display name before the username, unlike this factory.
/// </summary>
internal class UtenteFactory : IUtenteFactory
{
    public Utente CreaUtente(Username username, string denominazione, HashedString password, Email email, ProfiloUtente profilo,
        List<Identity> idsCentri) =>
        new(Identity.NewIdentity(), denominazione, username, password, email, profilo, idsCentri);
}

using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

/// <summary>
/// A CRM user and an unscoped ERP user are built the same way: the aggregate does not record which
/// system the user belongs to.
/// </summary>
internal class UtenteApiFactory : IUtenteApiFactory
{
    public UtenteApi CreaUtenteCrm(Username username, string denominazione, HashedString password, Email email) =>
        new(Identity.NewIdentity(), username, denominazione, password, email);

    public UtenteApi CreaUtenteErp(Username username, string denominazione, HashedString password, Email email, Proprieta proprieta) =>
        new(Identity.NewIdentity(), username, denominazione, password, email, proprieta);

    public UtenteApi CreaUtenteErp(Username username, string denominazione, HashedString password, Email email, Centro centro) =>
        new(Identity.NewIdentity(), username, denominazione, password, email, centro);

    public UtenteApi CreaUtenteErp(Username username, string denominazione, HashedString password, Email email) =>
        new(Identity.NewIdentity(), username, denominazione, password, email);
}

/*
 * Declares creation of UtenteApi accounts. Every method takes a Username, a denominazione, a
 * HashedString password and an Email.
 */
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

public interface IUtenteApiFactory
{
    UtenteApi CreaUtenteCrm(Username username, string denominazione, HashedString password, Email email);
    /// <summary>
    /// The three CreaUtenteErp overloads differ only in what they bind to: a Proprieta, a Centro,
    /// or neither.
    /// </summary>
    UtenteApi CreaUtenteErp(Username username, string denominazione, HashedString password, Email email, Proprieta proprieta);
    UtenteApi CreaUtenteErp(Username username, string denominazione, HashedString password, Email email, Centro centro);
    UtenteApi CreaUtenteErp(Username username, string denominazione, HashedString password, Email email);
}

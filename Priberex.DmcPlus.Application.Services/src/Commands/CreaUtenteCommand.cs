/*
 * Immutable positional record whose equality compares the IdsCentriSelezionati list by reference,
 * not by contents.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

public record CreaUtenteCommand(string Denominazione, string Email, string Username, string Password,
    string ConfermaPassword, string Profilo, List<Guid> IdsCentriSelezionati);

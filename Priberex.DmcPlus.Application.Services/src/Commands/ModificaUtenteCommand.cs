/*
 * Positional record carrying an Id, six strings, a Guid list and the Abilitato flag as one value;
 * Password and ConfermaPassword travel as separate fields, and equality compares the list by
 * reference.
 */
using System;
using System.Collections.Generic;

namespace Priberex.DmcPlus.Application.Services.Commands
{
    public record ModificaUtenteCommand(Guid Id,
        string Denominazione,
        string Email,
        string Username,
        string Password,
        string ConfermaPassword,
        string Profilo,
        List<Guid> IdsCentriSelezionati,
        bool Abilitato);
}

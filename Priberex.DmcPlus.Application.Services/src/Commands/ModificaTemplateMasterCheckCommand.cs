/*
 * Positional record carrying an Id, three strings and a Guid list as one immutable value; record
 * equality compares the list by reference, not by its contents.
 */
using System;
using System.Collections.Generic;

namespace Priberex.DmcPlus.Application.Services.Commands
{
    public record ModificaTemplateMasterCheckCommand(Guid Id,
        string Codice,
        string Nome,
        string CodiceStato,
        List<Guid> IdsTipiAlimentazioneAssociati);
}

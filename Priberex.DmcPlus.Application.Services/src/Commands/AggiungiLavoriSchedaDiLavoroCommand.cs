/*
 * Immutable command pairing a work-sheet id with the CreaLavoroCommand items to add to it.
 */
using System;
using System.Collections.Generic;

namespace Priberex.DmcPlus.Application.Services.Commands
{
    public record AggiungiLavoriSchedaDiLavoroCommand(
        Guid IdSchedaDiLavoro,
        IEnumerable<CreaLavoroCommand> Lavori);
}

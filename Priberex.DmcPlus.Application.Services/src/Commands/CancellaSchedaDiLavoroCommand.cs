/*
 * Immutable command carrying only the id of the work sheet to delete.
 */
using System;

namespace Priberex.DmcPlus.Application.Services.Commands
{
    public record CancellaSchedaDiLavoroCommand(Guid Id);
}

/*
 * Positional record whose whole payload is a single Guid Id, with value-based equality.
 */
using System;

namespace Priberex.DmcPlus.Application.Services.Commands
{
    public record UtilizzaModelloServizioTuttiCentriCommand(Guid Id);
}

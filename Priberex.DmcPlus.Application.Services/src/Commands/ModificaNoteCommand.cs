/*
 * Pairs IdSchedaDiLavoro with a Note string in one immutable, value-compared record.
 */
using System;

namespace Priberex.DmcPlus.Application.Services.Commands;

public record ModificaNoteCommand(Guid IdSchedaDiLavoro, string Note);

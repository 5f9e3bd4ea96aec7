/*
 * Immutable positional record carrying two Guids, IdSchedaDiLavoro and IdLavoro; equality needs
 * both to match.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

public record EliminaLavoroSchedaDiLavoroCommand(Guid IdSchedaDiLavoro, Guid IdLavoro);

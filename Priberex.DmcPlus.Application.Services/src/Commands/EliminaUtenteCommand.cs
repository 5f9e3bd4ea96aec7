/*
 * Immutable positional record wrapping a single Guid Id, compared by value.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

public record EliminaUtenteCommand(Guid Id);

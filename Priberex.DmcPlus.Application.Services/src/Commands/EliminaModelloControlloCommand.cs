/*
 * Immutable positional record wrapping one Guid Id, compared by value rather than by reference.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

public record EliminaModelloControlloCommand(Guid Id);

/*
 * Immutable positional record carrying a single Guid Id, with value-based equality from the record
 * type.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

public record EliminaFaqCommand(Guid Id);

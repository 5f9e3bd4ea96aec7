/*
 * Immutable positional record holding a single Guid Id, with value equality supplied by the record
 * type.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

public record EliminaModelloServizioCommand(Guid Id);

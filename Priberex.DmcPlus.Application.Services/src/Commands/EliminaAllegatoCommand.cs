/*
 * Positional record holding just a Guid Id; instances with equal Ids compare equal.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

public record EliminaAllegatoCommand(Guid Id);

/*
 * Immutable positional record holding one Guid Id, so two instances with the same Id compare
 * equal.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

public record EliminaDispositivoAcquisizioneFirmaCommand(Guid Id);

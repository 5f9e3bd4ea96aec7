/*
 * Positional record carrying an Id with a new Nome and Password.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

public record ModificaDispositivoAcquisizioneFirmaCommand(Guid Id, string Nome, string Password);

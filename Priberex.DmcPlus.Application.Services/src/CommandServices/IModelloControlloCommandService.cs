/*
 * Create and modify take the same ModelloControlloCommand type, so the method chosen, not the
 * command, decides which operation runs.
 */
using Priberex.DmcPlus.Application.Services.Commands;

namespace Priberex.DmcPlus.Application.Services.CommandServices;

public interface IModelloControlloCommandService
{
    Task CreaModelloControlloAsync(ModelloControlloCommand command);

    Task ModificaModelloControlloAsync(ModelloControlloCommand command);
    Task EliminaModelloControlloAsync(EliminaModelloControlloCommand command);
}

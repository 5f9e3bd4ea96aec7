/*
 * Commands to save and to delete an attachment, each returning only a Task.
 */
using Priberex.DmcPlus.Application.Services.Commands;

namespace Priberex.DmcPlus.Application.Services.CommandServices;

public interface IAllegatoCommandService
{
    Task SalvaAllegatoAsync(SalvaAllegatoCommand command);

    Task EliminaAllegatoAsync(EliminaAllegatoCommand command);

}

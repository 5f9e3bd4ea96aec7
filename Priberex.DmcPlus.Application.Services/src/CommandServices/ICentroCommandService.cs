using Priberex.DmcPlus.Application.Services.Commands;

namespace Priberex.DmcPlus.Application.Services.CommandServices;

/// <summary>
/// Creates centres and changes a centre's status.
/// </summary>
public interface ICentroCommandService
{
   /// <summary>
   /// Crea un <see cref="Centro"/>
   /// </summary>
   /// <param name="command">Il comando atto alla creazione del centro</param>
   Task CreaCentroAsync(CreaCentroCommand command);

   /// <summary>
   /// Modifica lo status del <see cref="Centro"/>
   /// </summary>
   /// <param name="command">Il comando atto alla modifica del centro</param>
   Task ModificaCentroAsync(ModificaCentroCommand command);
}

using Priberex.DmcPlus.Application.Services.Commands;

namespace Priberex.DmcPlus.Application.Services.CommandServices;

/// <summary>
/// Create and update operations for lifts.
/// </summary>
public interface IPonteCommandService
{
    /// <summary>
    /// Crea un <see cref="Ponte"/>
    /// </summary>
    /// <param name="command">Il comando atto alla creazione dell'ponte</param>
    Task CreaPonteAsync(CreaPonteCommand command);

    
    /// <summary>
    /// Modifica un <see cref="Ponte"/>
    /// </summary>
    /// <param name="command">Il comando atto alla modifica dell'ponte</param>
    Task ModificaPonteAsync(ModificaPonteCommand command);
}

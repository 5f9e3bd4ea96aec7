using Priberex.DmcPlus.Application.Services.Commands;

namespace Priberex.DmcPlus.Application.Services.CommandServices;

/// <summary>
/// Create and update operations for properties.
/// </summary>
public interface IProprietaCommandService
{
    /// <summary>
    /// Crea una <see cref="Proprieta"/>
    /// </summary>
    /// <param name="command">Il comando atto alla creazione di proprietà</param>
    Task CreaProprietaAsync(CreaProprietaCommand command);

    /// <summary>
    /// Modifica una <see cref="Proprieta"/>
    /// </summary>
    /// <param name="command">Il comando atto alla modifica di proprietà</param>
    Task ModificaProprietaAsync(ModificaProprietaCommand command);
}

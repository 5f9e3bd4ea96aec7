using Priberex.DmcPlus.Application.Services.Commands;


namespace Priberex.DmcPlus.Application.Services.CommandServices;

/// <summary>
/// Create and update operations for staff members.
/// </summary>
public interface IAddettoCommandService
{
    /// <summary>
    /// Crea un <see cref="Addetto"/>
    /// </summary>
    /// <param name="command">Il comando atto alla creazione dell'addetto</param>
    Task CreaAddettoAsync(CreaAddettoCommand command);


    /// <summary>
    /// Modifica un <see cref="Addetto"/>
    /// </summary>
    /// <param name="command">Il comando atto alla modifica dell'addetto</param>
    Task ModificaAddettoAsync(ModificaAddettoCommand command);
}

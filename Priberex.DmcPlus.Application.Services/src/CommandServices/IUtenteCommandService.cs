using Priberex.DmcPlus.Application.Services.Commands;


namespace Priberex.DmcPlus.Application.Services.CommandServices;

/// <summary>
/// Create, update and delete operations for user accounts, which are the accounts checked at login.
/// </summary>
public interface IUtenteCommandService
{
    /// <summary>
    /// Crea un <see cref="Utente"/>
    /// </summary>
    /// <param name="command">Il comando atto alla creazione dell'utente</param>
    Task CreaUtenteAsync(CreaUtenteCommand command);


    /// <summary>
    /// Modifica un <see cref="Utente"/>
    /// </summary>
    /// <param name="command">Il comando atto alla modifica dell'utente</param>
    Task ModificaUtenteAsync(ModificaUtenteCommand command);

    /// <summary>
    /// Elimina un <see cref="Utente"/>
    /// </summary>
    /// <param name="command">Il comando atto alla eliminazione dell'utente</param>
    Task EliminaUtenteAsync(EliminaUtenteCommand command);
}

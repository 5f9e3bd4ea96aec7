using Priberex.DmcPlus.Application.Services.Commands;

namespace Priberex.DmcPlus.Application.Services.CommandServices;

/// <summary>
/// FAQ operations, including recording that a FAQ has been read.
/// </summary>
public interface IFaqCommandService
{
    /// <summary>
    /// Crea una <see cref="Faq"/>
    /// </summary>
    /// <param name="command">Il comando atto alla creazione di una faq</param>
    Task CreaFaqAsync(CreaFaqCommand command);

    /// <summary>
    /// Modifica una <see cref="Faq"/>
    /// </summary>
    /// <param name="command">Il comando atto alla modifica di una faq</param>
    Task ModificaFaqAsync(ModificaFaqCommand command);

    /// <summary>
    /// Elimina una <see cref="Faq"/>
    /// </summary>
    /// <param name="command">Il comando atto alla eliminazione di una faq</param>
    Task EliminaFaqAsync(EliminaFaqCommand command);

    /// <summary>
    /// Crea una conferma di visualizzazione di una <see cref="Faq"/>
    /// </summary>
    /// <param name="command">Il comando atto alla creazione della conferma di visualizzazione di una faq</param>
    Task CreaLetturaFaqAsync(CreaLetturaFaqCommand command);
}

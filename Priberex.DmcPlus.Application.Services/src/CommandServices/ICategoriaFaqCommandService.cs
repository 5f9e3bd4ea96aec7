using Priberex.DmcPlus.Application.Services.Commands;

namespace Priberex.DmcPlus.Application.Services.CommandServices;

/// <summary>
/// Create, update and delete operations for FAQ categories.
/// </summary>
public interface ICategoriaFaqCommandService
{
    /// <summary>
    /// Crea un <see cref="CategoriaFaq"/>
    /// </summary>
    /// <param name="command">Il comando atto alla creazione di una categoria di faq</param>
    Task CreaCategoriaFaqAsync(CreaCategoriaFaqCommand command);

    /// <summary>
    /// Modifica un <see cref="CategoriaFaq"/>
    /// </summary>
    /// <param name="command">Il comando atto alla modifica di una categoria di faq</param>
    Task ModificaCategoriaFaqAsync(ModificaCategoriaFaqCommand command);

    /// <summary>
    /// Elimina una <see cref="CategoriaFaq"/>
    /// </summary>
    /// <param name="command">Il comando atto alla eliminazione di una categoria di faq</param>
    Task EliminaCategoriaFaqAsync(EliminaCategoriaFaqCommand command);
}

using Priberex.DmcPlus.Application.Services.Commands;

namespace Priberex.DmcPlus.Application.Services.CommandServices;

/// <summary>
/// Service model operations, both globally and for the current centre.
/// </summary>
public interface IModelloServizioCommandService
{
    Task CreaModelloServizoAsync(CreaModelloServizioCommand command);

    /// <summary>
    /// Creates the service model for the current centre instead of globally.
    /// </summary>
    Task CreaModelloServizoCentroCorrenteAsync(CreaModelloServizioCommand command);

    Task ModificaModelloServizioAsync(ModificaModelloServizioCommand command);

    Task EliminaModelloServizioAsync(EliminaModelloServizioCommand command);

    /// <summary>
    /// Imposta i modelli di servizio utilizzati per un centro corrente
    /// </summary>
    /// <param name="commands">Comandi per impostare i modelli di servizio utilizzati</param>
    Task ImpostaModelliServizioUtilizzatiPerCentroCorrenteAsync(IEnumerable<ImpostaModelloServizioUtilizzatoPerCentroCorrenteCommand> commands);

    /// <summary>
    /// Marks a service model as used by every centre.
    /// </summary>
    Task UtilizzaModelloServizioTuttiCentriAsync(UtilizzaModelloServizioTuttiCentriCommand command);
}

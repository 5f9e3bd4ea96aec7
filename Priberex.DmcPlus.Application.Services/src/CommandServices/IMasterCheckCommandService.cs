using Priberex.DmcPlus.Application.Services.Commands;

namespace Priberex.DmcPlus.Application.Services.CommandServices;

/// <summary>
/// Servizio di comando per modificare il <see cref="MasterCheck"/>
/// </summary>
public interface IMasterCheckCommandService
{
    /// <summary>
    /// Valida i dati del <see cref="MasterCheck"/> in funzione delle regole del modello di servizio del centro corrente
    /// </summary>
    /// <param name="command">Il comando che rappresenta il <see cref="MasterCheck"/>; NON include i dati dei pneumatici.</param>
    /// <param name="isLight">aggiunto per gestire il caso in cui viene modificato il master check in partenza</param>
    Task ValidaMasterCheckAsync(ModificaMasterCheckCommand command, bool isLight = false, bool appendTyresDataToFaults = false);

    /// <summary>
    /// Valida i chilometri dei dati del <see cref="MasterCheck"/> 
    /// </summary>
    /// <param name="command">Il comando atto alla modifica del MC</param>
    Task ValidaChilometriMasterCheckAsync(ValidaChilometriMasterCheckCommand command);

    /// <summary>
    /// Saves the tyre part of the master check from the same command used for validation.
    /// </summary>
    Task SalvaPneumaticiAsync(ModificaMasterCheckCommand command);

    /// <summary>
    /// Saves only the brake part of the master check.
    /// </summary>
    Task SalvaFreniAsync(ModificaMasterCheckCommand command);

    /// <summary>
    /// Saves only the lamp part of the master check.
    /// </summary>
    Task SalvaLampadeAsync(ModificaMasterCheckCommand command);
}

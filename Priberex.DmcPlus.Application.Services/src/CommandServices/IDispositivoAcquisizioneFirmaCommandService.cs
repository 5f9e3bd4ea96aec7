namespace Priberex.DmcPlus.Application.Services.CommandServices;

using Commands;

/// <summary>
/// Servizio di comando per gestire i dispositivi di acquisizione delle firme
/// </summary>
public interface IDispositivoAcquisizioneFirmaCommandService
{
    /// <summary>
    /// Crea un nuovo dispositivo di acquisizione delle firme
    /// </summary>
    /// <param name="command">Il comando di creazione</param>
    /// <returns>L'id del dispositivo appena creato</returns>
    Task<Guid> CreaDispositivoAcquisizioneFirma(CreaDispositivoAcquisizioneFirmaCommand command);

    /// <summary>
    /// Modifica un dispositivo di acquisizione delle firme
    /// </summary>
    /// <param name="command">Il comando di modifica</param>
    Task ModificaDispositivoAcquisizioneFirma(ModificaDispositivoAcquisizioneFirmaCommand command);

    /// <summary>
    /// Elimina un dispositivo di acquisizione delle firme
    /// </summary>
    /// <param name="command">Il comando di eliminazione</param>
    Task EliminaDispositivoAcquisizioneFirma(EliminaDispositivoAcquisizioneFirmaCommand command);
}

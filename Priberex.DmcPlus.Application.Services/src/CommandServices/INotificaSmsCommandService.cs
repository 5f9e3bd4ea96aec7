using Priberex.DmcPlus.Application.Services.Commands;

namespace Priberex.DmcPlus.Application.Services.CommandServices;

/// <summary>
/// Sends SMS notices.
/// </summary>
public interface INotificaSmsCommandService
{
    /// <summary>
    /// Invia una notifica sms
    /// </summary>
    /// <param name="command">Comando per la creazione della notifica sms</param> 
    Task InviaNotificaSms(InviaNotificaSmsCommand command);
}

/*
 * Lists macro details for SMS notifications, taking no arguments.
 */
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public interface IMacroQueryService
{
    Task<IEnumerable<DettaglioMacro>> ListaMacroNotificheSmsAsync();
}

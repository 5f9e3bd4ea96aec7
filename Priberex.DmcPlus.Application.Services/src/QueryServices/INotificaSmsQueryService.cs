/*
 * Reads SMS notifications for one scheda di lavoro id, either as notification data or as details
 * of sent notifications.
 */
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public interface INotificaSmsQueryService
{
    Task<IEnumerable<DatiNotificaSms>> ListaNotificheSmsPerSchedaDiLavoroAsync(Guid idSchedaDiLavoro);
    
    Task<IEnumerable<DettaglioNotificaSmsInviata>> ListaNotificheSmsInviatePerSchedaDiLavoroAsync(Guid idSchedaDiLavoro);
}

/*
 * Declares SMS notification for a SchedaDiLavoro: an async permission check per notification type,
 * and a send that takes the message text.
 */
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Services;

public interface INotificaSmsService
{
    Task<bool> InvioConsentitoAsync(SchedaDiLavoro schedaDiLavoro, TipoNotificaSms tipoNotifica);

    Task InviaNotificaAsync(SchedaDiLavoro schedaDiLavoro, TipoNotificaSms tipoNotifica, string testo);
}

/*
 * SMS notification reads are keyed by a loaded SchedaDiLavoro: the notifications that apply to it,
 * and the ones already sent.
 */
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface INotificaSmsQuery
{
    /// <summary>
    /// Needs the SchedaDiLavoro, a Centro and the ConfigurazioneSistemaNotificaSms sequence
    /// together; the sent-list read below needs only the scheda.
    /// </summary>
    Task<IEnumerable<DatiNotificaSms>> ListaNotificheSmsPerSchedaDiLavoroAsync(SchedaDiLavoro schedaDiLavoro, Centro centro, IEnumerable<ConfigurazioneSistemaNotificaSms> configurazioniNotificheSms);

    Task<IEnumerable<DettaglioNotificaSmsInviata>> ListaNotificheSmsInviatePerSchedaDiLavoroAsync(SchedaDiLavoro schedaDiLavoro);
}

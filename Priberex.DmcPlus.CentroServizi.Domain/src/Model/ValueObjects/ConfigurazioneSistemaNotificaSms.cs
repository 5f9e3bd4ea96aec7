/*
 * Holds the system-level limits for one SMS notification type: the maximum sends per
 * SchedaDiLavoro, the SchedaDiLavoro states in which sending is permitted, and whether delayed
 * sending is allowed. The constructor assigns each argument directly, so
 * StatiSchedaDiLavoroConsentiti keeps the caller's sequence reference rather than a copy.
 */
using Priberex.DddInfrastructure.Core;
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class ConfigurazioneSistemaNotificaSms : ValueObject<ConfigurazioneSistemaNotificaSms>
{

    [JsonInclude]
    public TipoNotificaSms TipoNotifica { get; private set; }

    [JsonInclude]
    public int NumeroMassimoInviiPerSchedaDiLavoro { get; private set; }

    [JsonInclude]
    public IEnumerable<StatoSchedaDiLavoro> StatiSchedaDiLavoroConsentiti { get; private set; }

    [JsonInclude]
    public bool ConsentiInvioRitardato { get; private set; }

    public ConfigurazioneSistemaNotificaSms(TipoNotificaSms tipoNotifica, int numeroMassimoInviiPerSchedaDiLavoro, IEnumerable<StatoSchedaDiLavoro> statiSchedaDiLavoroConsentiti, bool consentiInvioRitardato)
    {
        this.TipoNotifica = tipoNotifica;
        this.NumeroMassimoInviiPerSchedaDiLavoro = numeroMassimoInviiPerSchedaDiLavoro;
        this.StatiSchedaDiLavoroConsentiti = statiSchedaDiLavoroConsentiti;
        this.ConsentiInvioRitardato = consentiInvioRitardato;
    }
}

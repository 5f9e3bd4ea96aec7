/*
 * Holds the SMS notification settings for one TipoNotificaSms: the message text, the
 * automatic-sending flag, a send delay in minutes and an optional sending window as NodaTime
 * LocalTime values. The only constructor rejects a delay outside 0 to MAX_MINUTI_RITARDO_INVIO
 * before it assigns anything, so an invalid instance is never built.
 */
using Priberex.DddInfrastructure.Core;
using NodaTime;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class ConfigurazioneNotificaSms : ValueObject<ConfigurazioneNotificaSms>
{
    public const int MAX_MINUTI_RITARDO_INVIO = 10080;  // Una settimana in minuti
    
    [JsonInclude]
    public TipoNotificaSms TipoNotifica { get; private set; }

    [JsonInclude]    
    public string Testo { get; private set; }

    [JsonInclude]
    public bool InvioAutomatico { get; private set; }

    [JsonInclude]    
    public int MinutiRitardoInvio { get; private set; }

    /// <summary>
    /// Either bound of the sending window may be null.
    /// </summary>
    [JsonInclude]
    public LocalTime? OraInizioInvioNotifiche { get; private set; }

    [JsonInclude]
    public LocalTime? OraFineInvioNotifiche { get; private set; }

    public ConfigurazioneNotificaSms(TipoNotificaSms tipoNotifica, string testo, bool invioAutomatico, int minutiRitardoInvio, LocalTime? oraInizioInvioNotifiche, LocalTime? oraFineInvioNotifiche)
    {
        // Both bounds are inclusive: 0 and 10080 are accepted, while -1 or 10081 throw
        // ArgumentOutOfRangeException.
        if (minutiRitardoInvio < 0 || minutiRitardoInvio > MAX_MINUTI_RITARDO_INVIO)
        {
            throw new ArgumentOutOfRangeException(nameof(minutiRitardoInvio));
        }

        this.TipoNotifica = tipoNotifica;
        this.Testo = testo;
        this.InvioAutomatico = invioAutomatico;
        this.MinutiRitardoInvio = minutiRitardoInvio;
        this.OraInizioInvioNotifiche = oraInizioInvioNotifiche;
        this.OraFineInvioNotifiche = oraFineInvioNotifiche;
    }
}

/*
 * Immutable record for one notification setting: a code, optional text, a send flag, a delay in
 * minutes and optional NodaTime time-of-day bounds.
 */
using NodaTime;

namespace Priberex.DmcPlus.Application.Services.Commands
{
    public record ModificaConfigurazioneNotificaSmsCommand(
        string CodiceTipoNotifica,
        string? Testo,
        bool InvioAutomatico,
        int MinutiRitardoInvio,
        LocalTime? OraInizioInvioNotifiche,
        LocalTime? OraFineInvioNotifiche
    );
}

/*
 * Immutable record of one SMS notification setting; it runs no checks, so the nullable LocalTime
 * bounds and MinutiRitardoInvio hold whatever the caller supplies.
 */
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public record DettaglioConfigurazioneNotificaSms(
    string CodiceTipoNotifica,
    string DescrizioneTipoNotifica,
    string DescrizioneInvioAutomatico,
    bool UtilizzataAncheNellaVersioneLight,
    bool ConsentiInvioRitardato,
    string Testo,
    bool InvioAutomatico,
    int MinutiRitardoInvio,
    LocalTime? OraInizioInvioNotifiche,
    LocalTime? OraFineInvioNotifiche);

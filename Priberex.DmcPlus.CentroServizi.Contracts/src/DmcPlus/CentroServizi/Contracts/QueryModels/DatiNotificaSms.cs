/*
 * Immutable record describing one SMS notification type for the IdSchedaDiLavoro it carries, with
 * send flags, send count and text.
 */
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
    public record DatiNotificaSms(
        Guid IdSchedaDiLavoro,
        string CodiceTipoNotifica,
        string DescrizioneTipoNotifica,
        bool UtilizzataAncheNellaVersioneLight,
        bool Inviata,
        bool Inviabile,
        int NumeroInvii,
        string Testo,
        LocalDateTime? UltimoInvioDataOra,
        bool UltimoInvioAutomatico);
}

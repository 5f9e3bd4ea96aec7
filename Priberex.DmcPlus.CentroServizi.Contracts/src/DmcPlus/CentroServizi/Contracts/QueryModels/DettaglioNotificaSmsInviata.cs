/*
 * Immutable record of a sent SMS; DataOraInvio is a NodaTime LocalDateTime, which carries no time
 * zone.
 */
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public record DettaglioNotificaSmsInviata(Guid IdSchedaDiLavoro, string CodiceTipoNotifica, string DescrizioneTipoNotifica, LocalDateTime DataOraInvio);

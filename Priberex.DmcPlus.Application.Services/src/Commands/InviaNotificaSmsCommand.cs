/*
 * Immutable command record holding a Guid, IdSchedaDiLavoro, and two strings, CodiceTipoNotifica
 * and Testo.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

public record InviaNotificaSmsCommand(Guid IdSchedaDiLavoro, string CodiceTipoNotifica, string Testo);

/*
 * Immutable record holding a Guid id and six strings, compared by value.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

public record ModificaAccettazioneLavoriSchedaDiLavoroCommand(Guid IdSchedaDiLavoro, string Firma, string TipoCliente, string CellulareCliente, string EmailCliente, string TelefonoDriver, string EmailDriver);

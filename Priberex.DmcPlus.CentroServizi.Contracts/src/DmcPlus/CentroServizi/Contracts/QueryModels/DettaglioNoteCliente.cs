/*
 * Immutable record pairing an IdSchedaDiLavoro id with its free-text Note.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public record DettaglioNoteCliente(Guid IdSchedaDiLavoro, string Note);

/*
 * Record addressing Id within IdSchedaDiLavoro; PrezzoUnitario, Quantita and the three Guid
 * references may be null.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

public record ModificaLavoroCommand(Guid IdSchedaDiLavoro, Guid Id,
    string Descrizione, string Commento, decimal? PrezzoUnitario, decimal? Quantita,
    Guid? IdAddetto, Guid? IdPonte, Guid? IdAddettoEsecuzione, string CodiceCambioLavoro);

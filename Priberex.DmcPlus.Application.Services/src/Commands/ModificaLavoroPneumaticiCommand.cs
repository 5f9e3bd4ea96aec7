/*
 * Carries the new values for item Id within IdSchedaDiLavoro as one immutable positional record,
 * compared by value.
 */
using System;

namespace Priberex.DmcPlus.Application.Services.Commands;

/// <summary>
/// Sizes, price, IdAddetto and IdPonte are nullable and may be absent, while Quantita always holds
/// a value.
/// </summary>
public record ModificaLavoroPneumaticiCommand(Guid Id, Guid IdSchedaDiLavoro, Guid IdMarca, string Modello, string Cai, string CodiceCategoria, int? Larghezza, int? Rapporto, int? Diametro, int? IndiceCarico, string ValoreIndiceVelocita, string Commento, decimal? PrezzoUnitario, int Quantita, Guid? IdAddetto, Guid? IdPonte);

/*
 * Immutable record for one work line in a list, holding the ERP row number, assignments, pricing
 * and execution state.
 */
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// Only Id and Eseguito are non-nullable; every other field may be null.
/// </summary>
public record ListaLavoriQueryModel(Guid Id, int? NumeroRigaErp, string? Categoria, string? CodiceCategoria, string? CodiceArticolo, string? Descrizione, Guid? IdAddettoAssegnato, string? AddettoAssegnato, Guid? IdPonteAssegnato, string? PonteAssegnato, string? Commento, decimal? PrezzoUnitario, decimal? Quantita, decimal? PrezzoComplessivo, bool Eseguito, string? AddettoEsecuzione, LocalDateTime? DataEsecuzione, string? CodiceModificaLavoro);

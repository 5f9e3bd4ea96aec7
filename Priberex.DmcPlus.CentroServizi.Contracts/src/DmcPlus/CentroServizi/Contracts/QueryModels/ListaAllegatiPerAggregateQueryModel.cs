/*
 * Immutable record for one attachment linked to an aggregate by type and id.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public record ListaAllegatiPerAggregateQueryModel(Guid Id, string AggregateType, Guid AggregateId, string NomeFile, string Estensione, long DimensioneByte, string Base64, bool IsImmagine);

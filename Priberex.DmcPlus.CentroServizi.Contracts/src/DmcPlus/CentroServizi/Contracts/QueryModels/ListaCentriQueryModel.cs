/*
 * Immutable record for one centre row, with every field besides Id a string.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public record ListaCentriQueryModel(Guid Id, string Codice, string Nome, string Recapito, string Proprieta);

/*
 * Immutable FAQ category row, also used as the Categorie items of ListaFaqAttiveQueryModel.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public record ListaCategorieFaqQueryModel(Guid Id, string Nome, string ColoreSfondo, string ColoreTesto);

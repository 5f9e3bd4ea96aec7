/*
 * Paged query input for ListaFaqAttiveQueryModel. It adds a sequence of
 * ListaCategorieFaqQueryModel that starts empty, a SoloNonLette flag that defaults to false, and a
 * SearchText that defaults to empty.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;

public class ListaFaqAttiveQueryParameters:PagedQueryParameters<ListaFaqAttiveQueryModel>
{
   public IEnumerable<ListaCategorieFaqQueryModel> Categorie { get; set; } = Enumerable.Empty<ListaCategorieFaqQueryModel>();

   public bool SoloNonLette { get; set; }
   public string SearchText { get; set; } = string.Empty;
}

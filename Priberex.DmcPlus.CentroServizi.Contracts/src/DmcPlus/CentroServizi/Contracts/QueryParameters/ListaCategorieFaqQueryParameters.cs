/*
 * Paged query input for ListaCategorieFaqQueryModel whose only added member is a SearchText that
 * defaults to empty.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;

public class ListaCategorieFaqQueryParameters:PagedQueryParameters<ListaCategorieFaqQueryModel>
{
   public string SearchText { get; set; } = string.Empty;
}

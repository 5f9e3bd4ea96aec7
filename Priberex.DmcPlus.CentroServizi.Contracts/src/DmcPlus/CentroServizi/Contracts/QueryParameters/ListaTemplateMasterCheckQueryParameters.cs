/*
 * Paged query input for ListaTemplateMasterCheckQueryModel, with a SearchText that defaults to
 * empty and a nullable CodiceCentro that starts null.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;

public class ListaTemplateMasterCheckQueryParameters:PagedQueryParameters<ListaTemplateMasterCheckQueryModel>
{
   public string SearchText { get; set; } = string.Empty;
    public string? CodiceCentro { get; set; }
}

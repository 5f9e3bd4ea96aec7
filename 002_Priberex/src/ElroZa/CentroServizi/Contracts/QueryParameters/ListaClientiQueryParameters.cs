using Priberex.DddInfrastructure.Core.Queries;
using Priberex.ElroZa.CentroServizi.Contracts.QueryModels;

namespace Priberex.ElroZa.CentroServizi.Contracts.QueryParameters;

public class ListaClientiQueryParameters:PagedQueryParameters<ListaClientiQueryModel>
{
   /// <summary>
   /// SearchText starts as an empty string, not null.
   /// </summary>
   public string SearchText { get; set; } = string.Empty;
}

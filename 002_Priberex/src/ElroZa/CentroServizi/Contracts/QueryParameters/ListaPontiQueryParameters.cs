using Priberex.DddInfrastructure.Core.Queries;
using Priberex.ElroZa.CentroServizi.Contracts.QueryModels;

namespace Priberex.ElroZa.CentroServizi.Contracts.QueryParameters;

/// <summary>
/// This adds nothing to the inherited paging options.
/// </summary>
public class ListaPontiQueryParameters:PagedQueryParameters<ListaPontiQueryModel>
{
}

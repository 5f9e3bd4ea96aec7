/*
 * Paged query input for ListaPontiQueryModel that adds no members of its own.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;

public class ListaPontiQueryParameters:PagedQueryParameters<ListaPontiQueryModel>
{
}

/*
 * Paged query input for ListaAllegatiPerAggregateQueryModel, keyed by an AggregateId Guid and an
 * AggregateType string that defaults to empty.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;

public class ListaAllegatiPerAggregateQueryParameters:PagedQueryParameters<ListaAllegatiPerAggregateQueryModel>
{
   public Guid AggregateId { get; set; }
   public string AggregateType { get; set; } = string.Empty;
}

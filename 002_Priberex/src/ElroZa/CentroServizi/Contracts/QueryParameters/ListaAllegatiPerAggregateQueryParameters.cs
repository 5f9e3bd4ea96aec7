using Priberex.DddInfrastructure.Core.Queries;
using Priberex.ElroZa.CentroServizi.Contracts.QueryModels;

namespace Priberex.ElroZa.CentroServizi.Contracts.QueryParameters;

public class ListaAllegatiPerAggregateQueryParameters:PagedQueryParameters<ListaAllegatiPerAggregateQueryModel>
{
   /// <summary>
   /// AggregateId and AggregateType together identify the owner whose attachments are listed.
   /// </summary>
   public Guid AggregateId { get; set; }
   public string AggregateType { get; set; } = string.Empty;
}

/*
 * Paged query input for ArchivioQueryModel results. It adds an optional NodaTime LocalDate range,
 * DataDal to DataAl, and a SearchText that defaults to empty.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;

public class ArchivioQueryParameters : PagedQueryParameters<ArchivioQueryModel>
{
   public LocalDate? DataDal { get; set; }
   public LocalDate? DataAl { get; set; }
   public string SearchText { get; set; } = string.Empty;
}

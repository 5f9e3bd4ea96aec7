/*
 * Query input for GruppoRiepiloghiSchedaDiLavoroQueryModel. It derives from QueryParameters rather
 * than the PagedQueryParameters base the other parameter classes use. It holds two optional Guid
 * filters, a SearchText defaulting to empty, and a non-nullable LocalDate Data.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;

public class GruppoRiepiloghiSchedaDiLavoroQueryParameters:QueryParameters<GruppoRiepiloghiSchedaDiLavoroQueryModel>
{
   public Guid? IdAddetto { get; set; }

   public Guid? IdPonte { get; set; }

   public string SearchText { get; set; } = string.Empty;

   public LocalDate Data { get; set; }
}

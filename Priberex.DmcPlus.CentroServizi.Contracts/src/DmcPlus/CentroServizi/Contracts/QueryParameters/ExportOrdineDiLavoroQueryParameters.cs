/*
 * Paged query input for ExportOrdineDiLavoroQueryModel. It has four optional LocalDate ranges,
 * each split into Dal and Al bounds that can be set independently, two Guid sequences, and an
 * Email string that defaults to empty.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters
{
   public class ExportOrdineDiLavoroQueryParameters:PagedQueryParameters<ExportOrdineDiLavoroQueryModel>
   {
      public LocalDate? DataAppuntamentoDal { get; set; }
      public LocalDate? DataAppuntamentoAl { get; set; }

      public LocalDate? DataTermineDal { get; set; }
      public LocalDate? DataTermineAl { get; set; }

      public LocalDate? DataCreazioneDal { get; set; }
      public LocalDate? DataCreazioneAl { get; set; }

      public LocalDate? DataUltimaModificaDal { get; set; }
      public LocalDate? DataUltimaModificaAl { get; set; }

      /// <summary>
      /// Starts as an empty sequence rather than null, so callers can enumerate it without a check;
      /// the same holds for IdsCentriSelezionati.
      /// </summary>
      public IEnumerable<Guid> IdsProprietaSelezionate { get; set; } = Enumerable.Empty<Guid>();

      public IEnumerable<Guid> IdsCentriSelezionati { get; set; } = Enumerable.Empty<Guid>();
      public string Email { get; set; } = string.Empty;
   }
}

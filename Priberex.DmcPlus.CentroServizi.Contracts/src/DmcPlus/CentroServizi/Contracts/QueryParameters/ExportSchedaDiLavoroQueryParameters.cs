/*
 * Paged query input for ExportSchedaDiLavoroQueryModel. It has the same four optional LocalDate
 * ranges and two Guid sequences as ExportOrdineDiLavoroQueryParameters, and the sequences start
 * empty rather than null.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters
{
   public class ExportSchedaDiLavoroQueryParameters:PagedQueryParameters<ExportSchedaDiLavoroQueryModel>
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
      /// Unlike ExportOrdineDiLavoroQueryParameters, Email here is a nullable string with no
      /// default, so it starts null.
      /// </summary>
      public string? Email { get; set; }
        public IEnumerable<Guid> IdsProprietaSelezionate { get; set; } = Enumerable.Empty<Guid>();

      public IEnumerable<Guid> IdsCentriSelezionati { get; set; } = Enumerable.Empty<Guid>();
   }
}

/*
 * Records metadata for an attachment linked to another aggregate. Crea takes the owning aggregate,
 * the raw bytes and a file name, and stores the aggregate's runtime type name and id, the file
 * name, its extension and the byte count, but not the bytes themselves. ImpostaDimensione can
 * later overwrite the stored size.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

public class Allegato : RaiseEventsAuditedAggregateRoot {
    public string AggregateType { get; private set; }
    public Identity AggregateId { get; private set; }
    public string NomeFile { get; private set; }
    public string Estensione { get; private set; }
    public long DimensioneByte { get; private set; }

    private Allegato(Identity id, string aggregateType, Identity aggregateId, string nomeFile, string estensione, long dimensioneByte) :
        base(id) {
        AggregateType = aggregateType;
        AggregateId = aggregateId;
        NomeFile = nomeFile;
        Estensione = estensione;
        DimensioneByte = dimensioneByte;
    }

    internal static Allegato Crea<T>(Identity id, T aggregate, byte[] contenuto, string nomeFile) where T : AggregateRoot {
        // Path.GetExtension keeps the leading dot, so "report.pdf" gives ".pdf".
        var estensione = Path.GetExtension(nomeFile);
        return new Allegato(
            id,
            aggregate.GetType().Name,
            aggregate.Id,
            nomeFile,
            estensione,
            contenuto.Length);
    }

    public void ImpostaDimensione(long dimensioneByte) {
        DimensioneByte = dimensioneByte;
    }
}

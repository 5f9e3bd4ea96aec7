/*
 * Immutable record of an item's key summary: its DmcId and version, creation and modification
 * audit data, and optional CRM and ERP identifiers with versions.
 */
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public record RiepilogoChiaviQueryModel(
    Guid DmcId,
    ulong DmcVersion,
    string CreatedBy,
    Instant CreationDate,
    string LastModifiedBy,
    Instant LastModifiedDate,
    string? CrmId,
    string? CrmVersion,
    string? ErpId,
    string? ErpVersion)
{
    /// <summary>
    /// Each access builds a new instance: CRM and ERP fields are null, and both Instants are the
    /// NodaTime default (the Unix epoch).
    /// </summary>
    public static RiepilogoChiaviQueryModel Empty => new(
        Guid.Empty,
        0,
        string.Empty,
        default,
        string.Empty,
        default,
        default,
        default,
        default,
        default);
}

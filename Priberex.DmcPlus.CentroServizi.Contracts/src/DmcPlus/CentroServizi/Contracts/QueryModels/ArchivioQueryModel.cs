/*
 * Defines an immutable positional record for one query result, with value-based equality across
 * all fourteen properties.
 */
using System;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
    /// <summary>
    /// DataAppuntamento is a NodaTime date without a time of day, and DataTermine is a local
    /// date-time. Either may be null. NumeroAllegati is a 64-bit count.
    /// </summary>
    public record ArchivioQueryModel(Guid Id,
        bool Deleted,
        bool OrigineErp,
        string CodiceStato,
        string Targa,
        string TipoVeicolo,
        string Marca,
        string Modello,
        string DenominazioneCliente,
        string TipoCliente,
        LocalDate? DataAppuntamento,
        LocalDateTime? DataTermine,
        bool VersioneLight,
        long NumeroAllegati);
}

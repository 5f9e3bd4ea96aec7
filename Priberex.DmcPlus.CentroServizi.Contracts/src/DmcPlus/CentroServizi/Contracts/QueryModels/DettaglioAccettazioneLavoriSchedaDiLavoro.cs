/*
 * Immutable record in which IdSchedaDiLavoro is the only non-nullable member, so the date,
 * signature and contact strings may all be null.
 */
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
    public record DettaglioAccettazioneLavoriSchedaDiLavoro(
        Guid IdSchedaDiLavoro,
        LocalDateTime? DataAccettazione,
        string? Firma,
        string? TipoCliente,
        string? CellulareCliente,
        string? EmailCliente,
        string? TelefonoDriver,
        string? EmailDriver);
}

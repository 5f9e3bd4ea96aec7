/*
 * Immutable record whose three members are all nullable, the bool and the date included.
 */
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
    public record DettaglioAccettazioneInformativaPrivacy(
        bool? Accettata,
        LocalDate? DataSottoscrizione,
        string? Firma);
}

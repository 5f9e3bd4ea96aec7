/*
 * Positional record with a NodaTime LocalDate and two optional LocalDateTime values; in record
 * equality its two sequences compare by reference, not by content.
 */
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public record DettaglioFaq(
    Guid Id,
    string Titolo,
    string Testo,
    LocalDate Data,
    LocalDateTime? DataInizioPubblicazione,
    LocalDateTime? DataFinePubblicazione,
    IEnumerable<Guid> IdsCategorie,
    IEnumerable<DettaglioLink> Links,
    bool ContieneVideo);

/*
 * Immutable record for one FAQ list row; the publication start and end times may be absent.
 */
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public record ListaFaqQueryModel(
    Guid Id,
    string Titolo,
    string Testo,
    LocalDate Data,
    LocalDateTime? DataInizioPubblicazione,
    LocalDateTime? DataFinePubblicazione
);

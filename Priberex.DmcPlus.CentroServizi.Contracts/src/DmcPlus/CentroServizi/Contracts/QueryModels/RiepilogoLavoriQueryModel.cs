/*
 * Immutable record of a work summary: a required Targa, optional notes, return date and time and
 * descriptive fields, and a Lavori sequence.
 */
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public record RiepilogoLavoriQueryModel(
    string Targa,
    string? NoteCliente,
    string? NoteInterne,
    LocalDate? DataRestituzione,
    LocalTime? OraRestituzione,
    string? DescrizioneVeicolo,
    string? TipoVeicolo,
    string? TipoCliente,
    IEnumerable<RiepilogoLavoroQueryModel> Lavori);

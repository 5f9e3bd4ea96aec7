/*
 * Immutable positional record summarizing one work item (type, optional ERP row, category,
 * article, assignment, pricing and execution state), with NodaTime's zone-less LocalDateTime for
 * DataEsecuzione; instances compare by value across all sixteen fields.
 */
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public record RiepilogoLavoroQueryModel(
    Guid Id,
    string TipoLavoro,
    int? NumeroRigaErp,
    string? Categoria,
    string? CodiceCategoria,
    string? CodiceArticolo,
    string Descrizione,
    string? AddettoAssegnato,
    string? PonteAssegnato,
    string? Commento,
    decimal? PrezzoUnitario,
    decimal? Quantita,
    decimal? PrezzoComplessivo,
    bool Eseguito,
    string? AddettoEsecuzione,
    LocalDateTime? DataEsecuzione);

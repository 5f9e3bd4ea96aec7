namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// Detail of a tyre job, with the data of the tyres sold by it; the same fields as
/// the command that creates it.
/// </summary>
public record DettaglioLavoroPneumatici(
    Guid IdSchedaDiLavoro,
    Guid Id,
    Guid IdMarca,
    string? Modello,
    string? Cai,
    string? CodiceCategoria,
    int? Larghezza,
    int? Rapporto,
    int? Diametro,
    int? IndiceCarico,
    string? ValoreIndiceVelocita,
    string? Commento,
    decimal? PrezzoUnitario,
    int Quantita,
    Guid? IdAddetto,
    Guid? IdPonte);

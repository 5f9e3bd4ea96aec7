namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// Detail of one job of a job sheet. Only planned jobs carry an ERP row number; comment, price,
/// quantity, staff, lift and change code may be null.
/// </summary>
public record DettaglioLavoro(
    Guid IdSchedaDiLavoro,
    Guid Id,
    int? NumeroRigaErp,
    string Descrizione,
    string? Commento,
    string CodiceCategoria,
    string Categoria,
    decimal? PrezzoUnitario,
    decimal? Quantita,
    Guid? IdAddetto,
    Guid? IdPonte,
    Guid? IdAddettoEsecuzione,
    bool Eseguito,
    string? CodiceCambioLavoro);

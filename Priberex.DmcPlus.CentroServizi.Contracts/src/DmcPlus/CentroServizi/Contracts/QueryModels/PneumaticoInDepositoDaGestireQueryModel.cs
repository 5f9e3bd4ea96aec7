namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// A stored tyre of the job sheet, as listed for tyre handling. Position, location and rim type
/// may be null; a tyre with no position sorts last.
/// </summary>
public record PneumaticoInDepositoDaGestireQueryModel(
    Guid Id,
    string? CodicePosizione,
    string? Posizione,
    int OrdinamentoPosizione,
    bool Utilizzato,
    string Descrizione,
    string? Ubicazione,
    string? TipoCerchio,
    string CodiceCategoria);

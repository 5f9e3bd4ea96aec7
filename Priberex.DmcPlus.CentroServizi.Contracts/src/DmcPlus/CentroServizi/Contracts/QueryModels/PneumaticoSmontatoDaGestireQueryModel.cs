namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// A removed tyre of the job sheet, as listed for tyre handling, with its position and destination.
/// </summary>
public record PneumaticoSmontatoDaGestireQueryModel(Guid Id, string CodicePosizione, string Posizione, string CodiceDestinazione, string Descrizione, string CodiceCategoria);

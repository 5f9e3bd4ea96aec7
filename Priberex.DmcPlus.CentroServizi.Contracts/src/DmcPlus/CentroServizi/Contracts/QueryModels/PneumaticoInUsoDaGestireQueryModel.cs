namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// A fitted tyre of the job sheet, as listed for tyre handling, with its position code and name.
/// </summary>
public record PneumaticoInUsoDaGestireQueryModel(Guid Id, string CodicePosizione, string Posizione, string Descrizione, string CodiceCategoria);

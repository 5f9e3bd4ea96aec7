namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// A sold tyre of the job sheet, as listed for tyre handling.
/// </summary>
public record PneumaticoVendutoDaGestireQueryModel(Guid Id, bool Montato, string Descrizione, string CodiceCategoria);

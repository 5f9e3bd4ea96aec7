namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// One centre a user can work in, by id, name and code.
/// </summary>
public record DatiCentroUtenteQueryModel(Guid Id, string Nome, string Codice);

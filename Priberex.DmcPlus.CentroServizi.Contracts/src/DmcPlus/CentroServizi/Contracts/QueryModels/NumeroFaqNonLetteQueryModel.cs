namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// How many published FAQs the centre has not read yet.
/// </summary>
public record NumeroFaqNonLetteQueryModel(int Numero);

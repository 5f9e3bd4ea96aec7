namespace Priberex.DmcPlus.Application.Services.Commands;

/// <summary>
/// Oggetto per passare i dati di un nuovo collegamento
/// </summary>
/// <param name="AbsoluteUrl">Url del collegamento</param>
/// <param name="Descrizione">Descrizione del collegamento</param>
public record CreaLinkCommand(string AbsoluteUrl, string Descrizione);

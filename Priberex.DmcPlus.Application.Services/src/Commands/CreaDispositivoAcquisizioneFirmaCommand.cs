namespace Priberex.DmcPlus.Application.Services.Commands;

/// <summary>
/// Oggetto che rappresenta il comando utilizzato per creare un nuovo oggetto dispositivo di acquisizione firma
/// </summary>
/// <param name="Nome">Nome del dispositivo di acquisizione firma</param>
/// <param name="Password">Password del dispositivo di acquisizione firma</param>
public record CreaDispositivoAcquisizioneFirmaCommand(string Nome, string Password);

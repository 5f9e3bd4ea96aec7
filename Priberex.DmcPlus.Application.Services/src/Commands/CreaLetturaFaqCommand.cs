namespace Priberex.DmcPlus.Application.Services.Commands;

/// <summary>
/// Oggetto per la creazione di una lettura faq
/// </summary>
/// <param name="IdFaq">Id della faq</param>
public record CreaLetturaFaqCommand(Guid IdFaq);

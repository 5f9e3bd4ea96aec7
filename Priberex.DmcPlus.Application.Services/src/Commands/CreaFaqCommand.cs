using NodaTime;

namespace Priberex.DmcPlus.Application.Services.Commands;

/// <summary>
/// Oggetto per la creazione di una nuova FAQ
/// </summary>
/// <param name="Titolo">Titolo della faq</param>
/// <param name="Testo">Testo della faq</param>
/// <param name="Data">Data della faq</param>
/// <param name="DataInizioPubblicazione">
/// Data di inizio pubblicazione della faq
/// che indica da quando la FAQ è visibile sul sito
/// </param>
/// <param name="DataFinePubblicazione">
/// Data di fine pubblicazione della faq
/// che indica fino a quando la FAQ è visibile sul sito
/// </param>
/// <param name="IdsCategorie">Categorie della faq</param>
/// <param name="Links">Link degli allegati della FAQ</param>
/// <param name="ContieneVideo">Indica se la FAQ contiene video</param>
public record CreaFaqCommand(
    string Titolo,
    string Testo,
    LocalDate Data,
    LocalDateTime? DataInizioPubblicazione,
    LocalDateTime? DataFinePubblicazione,
    List<Guid> IdsCategorie,
    List<CreaLinkCommand> Links,
    bool ContieneVideo);

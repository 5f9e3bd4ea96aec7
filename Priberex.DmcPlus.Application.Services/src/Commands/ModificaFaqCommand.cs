/*
 * Positional record carrying edit data for a FAQ entry; record equality compares the IdsCategorie
 * and Links lists by reference, not by their contents.
 */
using NodaTime;

namespace Priberex.DmcPlus.Application.Services.Commands;

public record ModificaFaqCommand(Guid Id, string Titolo, string Testo, LocalDate Data, 
    LocalDateTime? DataInizioPubblicazione, LocalDateTime? DataFinePubblicazione, 
    List<Guid> IdsCategorie, List<CreaLinkCommand> Links, bool ContieneVideo);

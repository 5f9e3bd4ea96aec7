/*
 * Immutable active FAQ row, where Data is a NodaTime LocalDate with no time or zone.
 */
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public record ListaFaqAttiveQueryModel(Guid Id, string Titolo, string Testo, LocalDate Data, bool ContieneVideo,
    bool Letta, IEnumerable<DettaglioLink> Links, IEnumerable<ListaCategorieFaqQueryModel> Categorie);

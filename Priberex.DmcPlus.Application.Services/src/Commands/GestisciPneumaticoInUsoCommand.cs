
/*
 * Immutable positional record pairing an Id with one CodiceDestinazione string, compared by value.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

public record GestisciPneumaticoInUsoCommand(
    Guid Id,
    string CodiceDestinazione);

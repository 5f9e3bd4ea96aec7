
/*
 * Same shape as GestisciPneumaticoInUsoCommand but a distinct record type, so instances of the two
 * never compare equal.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

public record GestisciPneumaticoSmontatoCommand(
    Guid Id,
    string CodiceDestinazione);


/*
 * Immutable positional record of an Id with CodicePosizione and CodiceDestinazione strings.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

public record GestisciPneumaticoVendutoCommand(
    Guid Id,
    string CodicePosizione,
    string CodiceDestinazione);

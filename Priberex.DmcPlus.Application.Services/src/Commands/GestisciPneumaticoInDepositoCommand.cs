/*
 * Immutable positional record pairing an Id with CodicePosizione, CodiceDestinazione and
 * Ubicazione strings.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

public record GestisciPneumaticoInDepositoCommand(
    Guid Id,
    string CodicePosizione,
    string CodiceDestinazione,
    string Ubicazione);

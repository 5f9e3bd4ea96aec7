
/*
 * Bundles one IdSchedaDiLavoro with four IEnumerable sequences of item commands; because each is
 * only an IEnumerable, it can be lazy and is enumerated anew by each reader.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

public record GestisciPneumaticiCommand(
    Guid IdSchedaDiLavoro,
    IEnumerable<GestisciPneumaticoVendutoCommand> PneumaticiVenduti,
    IEnumerable<GestisciPneumaticoInUsoCommand> PneumaticiInUso,
    IEnumerable<GestisciPneumaticoSmontatoCommand> PneumaticiSmontati,
    IEnumerable<GestisciPneumaticoInDepositoCommand> PneumaticiInDeposito);

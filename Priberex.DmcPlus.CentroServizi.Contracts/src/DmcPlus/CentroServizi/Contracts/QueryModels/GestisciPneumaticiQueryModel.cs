/*
 * Immutable positional record that groups, for one job sheet and TipologiaVeicolo, four tyre
 * sequences: sold, in use, removed and in deposit.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public record GestisciPneumaticiQueryModel(Guid IdSchedaDiLavoro,
    TipologiaVeicolo TipoVeicolo,
    IEnumerable<PneumaticoVendutoDaGestireQueryModel> PneumaticiVenduti,
    IEnumerable<PneumaticoInUsoDaGestireQueryModel> PneumaticiInUso,
    IEnumerable<PneumaticoSmontatoDaGestireQueryModel> PneumaticiSmontati,
    IEnumerable<PneumaticoInDepositoDaGestireQueryModel> PneumaticiInDeposito);

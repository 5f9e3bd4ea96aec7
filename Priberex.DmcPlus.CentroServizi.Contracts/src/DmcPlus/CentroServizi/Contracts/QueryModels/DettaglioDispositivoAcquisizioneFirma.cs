/*
 * Immutable positional record holding an Id, a Nome and a Password, compared by value.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public record DettaglioDispositivoAcquisizioneFirma(Guid Id, string Nome, string Password);

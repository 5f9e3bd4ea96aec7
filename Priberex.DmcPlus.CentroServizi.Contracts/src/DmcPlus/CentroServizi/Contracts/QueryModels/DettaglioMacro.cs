/*
 * Holds an immutable name and description pair, compared by value.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public record DettaglioMacro(string Nome, string Descrizione);

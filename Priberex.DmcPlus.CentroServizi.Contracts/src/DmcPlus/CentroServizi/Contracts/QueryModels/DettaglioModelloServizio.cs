/*
 * Immutable positional record for one service model; PrezzoUnitario is nullable, while the other
 * members are declared non-nullable.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public record DettaglioModelloServizio(Guid Id, string CodiceCategoriaLavoro, string Codice, string Nome, string Descrizione, decimal? PrezzoUnitario, bool CambioStagionale);

/*
 * Immutable positional record bundling six values, of which only PrezzoUnitario is declared
 * nullable.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

public record CreaModelloServizioCommand(
    string CodiceCategoriaLavoro,
    string Codice,
    string Nome,
    string Descrizione,
    decimal? PrezzoUnitario,
    bool CambioStagionale);

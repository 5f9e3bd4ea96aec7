/*
 * Defines an immutable positional record of ten values, set once through its constructor and
 * compared by value rather than by reference.
 */
using System;

#nullable enable
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
    public record ModelloServizioDisponibilePerCentroQueryModel(
        Guid Id,
        string? Codice,
        string? Nome,
        string? Descrizione,
        string? CodiceCategoriaLavoro,
        string? CategoriaLavoro,
        decimal? PrezzoUnitario,
        bool CambioStagionale,
        bool Utilizzato,
        bool DefinitoDalCentro);
}

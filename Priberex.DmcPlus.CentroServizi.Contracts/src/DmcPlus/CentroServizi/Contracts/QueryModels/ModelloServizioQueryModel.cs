/*
 * Defines an immutable positional record of twelve values, compared by value.
 */
using System;

#nullable enable
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
    /// <summary>
    /// IdCentro and both prices may be null, unlike the non-nullable IdTemplateModelliServizi.
    /// </summary>
    public record ModelloServizioQueryModel(
        Guid Id,
        Guid IdTemplateModelliServizi,
        Guid? IdCentro,
        string? Codice,
        string? Nome,
        string? Descrizione,
        string? CodiceCategoriaLavoro,
        string? CategoriaLavoro,
        decimal? PrezzoUnitario,
        decimal? PrezzoUnitarioCentro,
        bool CambioStagionale,
        bool DefinitoDalCentro);
}

/*
 * Positional record carrying one row of a service-model list as immutable data with value-based
 * equality.
 */
using System;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
    /// <summary>
    /// IdCentro and PrezzoUnitario are the only nullable members, so either can be null in a row.
    /// </summary>
    public record ListaModelliServiziQueryModel
    (
        Guid Id,
        Guid? IdCentro,
        string Codice,
        string Nome,
        string Descrizione,
        string CodiceCategoriaLavoro,
        string CategoriaLavoro,
        decimal? PrezzoUnitario,
        bool CambioStagionale,
        int NumeroCentriUtilizzatori
    );
}

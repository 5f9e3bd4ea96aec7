/*
 * Immutable positional record grouping two Guid keys, five strings and the nested
 * ApiMisuraQueryModel and ApiUsuraDmcQuerModel; equality compares every member by value.
 */
using System;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
    public record RiepilogoPneumaticoInUsoSchedaDiLavoroApiQueryModel(
            Guid Id,
            Guid IdSchedaDiLavoro,
            string Categoria,
            string Dot,
            string Marca,
            string Modello,
            ApiMisuraQueryModel Misura,
            string Posizione,
            ApiUsuraDmcQuerModel Usura);
}

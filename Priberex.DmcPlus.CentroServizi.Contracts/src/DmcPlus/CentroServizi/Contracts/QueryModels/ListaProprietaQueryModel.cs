/*
 * Positional record for one list row: a Guid id and three strings, compared by value.
 */
using System;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
    public record ListaProprietaQueryModel
    (
        Guid Id,
        string Codice,
        string RagioneSociale,
        string PartitaIva
    );
}

/*
 * Positional record for one row of a user list, holding six members compared by value.
 */
using System;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
    public record ListaUtentiQueryModel
    (
        Guid Id,
        string Denominazione,
        string Username,
        string Email,
        string Profilo,
        bool Abilitato
    );
}

/*
 * Positional record describing one row of a master-check template list, including counts of the
 * centres that use it.
 */
using System;
using System.Collections.Generic;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
    /// <summary>
    /// CodiciCentriUtilizzatori is a mutable List, so record equality compares the list reference,
    /// not its contents.
    /// </summary>
    public record ListaTemplateMasterCheckQueryModel
    (
        Guid Id,
        Guid? IdCentro,
        string Codice,
        string Nome,
        string Stato,
        int NumeroCentriUtilizzatori,
        List<string> CodiciCentriUtilizzatori,
        int NumeroCentriUtilizzanoComePredefinito,
        bool CreatoDalCentro
    );
}

/*
 * Positional record holding one query result as flat values; being a C# record, it has init-only
 * properties and compares instances by value.
 */
using System;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// IdVeicolo, KmAttuali and three of the five dates are nullable.
/// </summary>
public record RiepilogoSchedaDiLavoroApiQueryModel(
    Identificativo Identificativo,
    Guid IdCentro,
    Guid IdCliente,
    Guid? IdVeicolo,
    DateTime DataCreazione,
    DateTime DataUltimaModifica,
    bool Cancellata,
    DateTime? DataCancellazione,
    DateTime? DataTermine,
    string NoteInterne,
    string NoteCliente,
    DateTime? DataProssimaRevisione,
    int? KmAttuali,
    string NumeroChiave,
    Appuntamento Appuntamento,
    string Stato
);

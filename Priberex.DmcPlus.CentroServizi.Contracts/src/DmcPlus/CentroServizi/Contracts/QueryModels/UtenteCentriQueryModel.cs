/*
 * Positional record pairing Id, Username, Password and Profilo with an immutable list of
 * DatiCentroUtenteQueryModel entries.
 */
using System;
using System.Collections.Immutable;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public record UtenteCentriQueryModel(
    Guid Id,
    string Username,
    string Password,
    string Profilo,
    ImmutableList<DatiCentroUtenteQueryModel> DatiCentri
);

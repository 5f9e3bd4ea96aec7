/*
 * Carries contact and vehicle details as one immutable command record, like the B2B command but
 * without its company and driver fields.
 */
using System;
using NodaTime;

namespace Priberex.DmcPlus.Application.Services.Commands;

/// <summary>
/// The nullable members, such as KilometriAttuali, may be left null.
/// </summary>
public record CreaClienteVeicoloB2CCommand(
    string Nome,
    string Cognome,
    string Cellulare,
    string Email,
    string Targa,
    string TipoVeicolo,
    Guid? IdTipoAlimentazione,
    string Marca,
    string Modello,
    int? KilometriAttuali,
    int? KilometriPercorrenzaAnnui,
    YearMonth? DataProssimaRevisione,
    bool? RichiamiPerLeInversioni);

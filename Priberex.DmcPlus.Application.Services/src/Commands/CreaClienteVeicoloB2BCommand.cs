/*
 * Bundles company, contact, vehicle and driver details into one immutable command value, compared
 * by record value equality.
 */
using System;
using NodaTime;

namespace Priberex.DmcPlus.Application.Services.Commands;

/// <summary>
/// DataProssimaRevisione is a NodaTime YearMonth, so it holds a year and month with no day.
/// </summary>
public record CreaClienteVeicoloB2BCommand(
    string RagioneSociale,
    string PartitaIva,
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
    bool? RichiamiPerLeInversioni,
    string DriverNome,
    string DriverCognome,
    string DriverEmail,
    string DriverTelefono);

/*
 * Immutable positional record bundling three Guid ids with string, integer and date fields. Most
 * fields are nullable, but PartitaIva, Cellulare, Targa and TipoVeicolo are declared non-nullable.
 */
using System;
using System.Collections.Generic;
using NodaTime;

namespace Priberex.DmcPlus.Application.Services.Commands;

public record ModificaClienteVeicoloB2BCommand(
    Guid IdSchedaDiLavoro,
    Guid IdCliente,
    Guid IdVeicolo,
    string? RagioneSociale,
    string PartitaIva,
    string Cellulare,
    string? Email,
    string Targa,
    string TipoVeicolo,
    Guid? IdTipoAlimentazione,
    string? Marca,
    string? Modello,
    int? KilometriAttuali,
    int? KilometriPercorrenzaAnnui,
    YearMonth? DataProssimaRevisione,
    bool? RichiamiPerLeInversioni, 
    string? DriverNome,
    string? DriverCognome,
    string? DriverEmail,
    string? DriverTelefono,
    IEnumerable<ModificaConfigurazioneNotificaSmsCommand>? ConfigurazioniNotificheSms);

/*
 * Positional record grouping identifiers, company, contact, vehicle, mileage and driver strings
 * with an appointment date and a sequence of SMS notification settings; its generated equality
 * compares that sequence by reference, not by content.
 */
using System;
using System.Collections.Generic;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// Nullable ids, kilometre counts and flags can be absent, while the appointment date is required;
/// YearMonth keeps only year and month, so the revision date has no day.
/// </summary>
public record DettaglioClienteVeicoloB2B(
    Guid IdSchedaDiLavoro, 
    Guid IdCliente,
    Guid? IdVeicolo,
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
    int? KilometriPercorrenzaAnnuiSuggeriti,
    YearMonth? DataProssimaRevisione,
    bool? RichiamiPerLeInversioni,
    string DriverNome,
    string DriverCognome,
    string DriverEmail,
    string DriverTelefono,
    LocalDate DataAppuntamento,
    IEnumerable<DettaglioConfigurazioneNotificaSms> ConfigurazioniNotificheSms
    );

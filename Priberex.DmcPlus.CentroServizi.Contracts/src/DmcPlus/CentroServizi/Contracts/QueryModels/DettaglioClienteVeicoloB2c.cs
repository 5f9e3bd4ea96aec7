/*
 * Immutable record holding a customer's contact details, an optional vehicle's data, an
 * appointment date and SMS notification settings, with dates as NodaTime types.
 */
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// Record equality compares ConfigurazioniNotificheSms by reference, not by its elements, so two
/// instances with equal sequences are still unequal.
/// </summary>
public record DettaglioClienteVeicoloB2C(
    Guid IdSchedaDiLavoro,
    Guid IdCliente,
    Guid? IdVeicolo,
    string Nome,
    string Cognome,
    string? Cellulare,
    string? Email,
    string? Targa,
    string? TipoVeicolo,
    Guid? IdTipoAlimentazione,
    string? Marca,
    string? Modello,
    int? KilometriAttuali,
    int? KilometriPercorrenzaAnnui,
    int? KilometriPercorrenzaAnnuiSuggeriti,
    YearMonth? DataProssimaRevisione,
    bool? RichiamiPerLeInversioni,
    LocalDate dataAppuntamento,
    IEnumerable<DettaglioConfigurazioneNotificaSms> ConfigurazioniNotificheSms);

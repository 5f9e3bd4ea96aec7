/*
 * Immutable record carrying three Guid identifiers, text fields, optional numeric and NodaTime
 * date values without time of day, and a sequence of nested commands.
 */
using NodaTime;

namespace Priberex.DmcPlus.Application.Services.Commands;

/// <summary>
/// Generated value equality compares the sequence member by reference, not by its items.
/// </summary>
public record ModificaClienteVeicoloB2CCommand(
    Guid IdSchedaDiLavoro,
    Guid IdCliente,
    Guid IdVeicolo,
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
    bool? RichiamiPerLeInversioni,
    LocalDate? DataAppuntamento,
    IEnumerable<ModificaConfigurazioneNotificaSmsCommand> ConfigurazioniNotificheSms
);

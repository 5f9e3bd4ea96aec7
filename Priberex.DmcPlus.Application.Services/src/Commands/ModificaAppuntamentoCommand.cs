/*
 * Immutable record of a Guid, nullable NodaTime dates and times, three nullable Guids, two strings
 * and a notification sequence that record equality compares by reference.
 */
using NodaTime;

namespace Priberex.DmcPlus.Application.Services.Commands;

public record ModificaAppuntamentoCommand(
    Guid IdSchedaDiLavoro,
    LocalDate? DataAppuntamento,
    LocalTime? OraAppuntamento,
    LocalDate? DataRestituzione,
    LocalTime? OraRestituzione,
    Guid? IdAddettoAssegnato,
    Guid? IdPonteAssegnato,
    Guid? IdTemplateMasterCheck,
    string AccettazioneCliente,
    string NumeroChiave,
    IEnumerable<ModificaConfigurazioneNotificaSmsCommand> ConfigurazioniNotificheSms);

/*
 * Holds an Id, an int Ordine and a bool Obbligatorio; nothing here checks Ordine's range or
 * uniqueness.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

public record ImpostaModelloControlloUtilizzatoTemplateMasterCheckCommand(
    Guid Id,
    int Ordine,
    bool Obbligatorio);

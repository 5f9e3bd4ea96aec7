/*
 * Pairs IdTemplateMasterCheck with a mutable List; record equality compares that list by
 * reference, not by its contents.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

public record ImpostaModelliControlliUtilizzatiTemplateMasterCheckCommand(
    Guid IdTemplateMasterCheck,
    List<ImpostaModelloControlloUtilizzatoTemplateMasterCheckCommand> ModelliControlli);

/*
 * Immutable positional record of one flag and two strings, compared by value.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

public record CreaTemplateMasterCheckCommand(bool SpecificoPerCentro, string Codice, string Nome);

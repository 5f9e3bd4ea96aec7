/*
 * Immutable positional record carrying one Guid Id; instances with identical Ids are equal.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

public record EliminaTemplateMasterCheckCommand(Guid Id);

/*
 * Sealed positional record carrying only IdTemplateMasterCheck, so no other record can derive from
 * it.
 */
using System;

namespace Priberex.DmcPlus.Application.Services.Commands
{
    public sealed record UtilizzaTemplateMasterCheckPerTuttiCentriCommand(Guid IdTemplateMasterCheck);
}

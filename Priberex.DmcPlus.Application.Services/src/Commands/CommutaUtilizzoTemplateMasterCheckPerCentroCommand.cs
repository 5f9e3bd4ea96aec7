/*
 * Command carrying only the id of the template whose per-centre usage is toggled.
 */
using System;

namespace Priberex.DmcPlus.Application.Services.Commands
{
    public record CommutaUtilizzoTemplateMasterCheckPerCentroCommand(Guid IdTemplateMasterCheck);
}

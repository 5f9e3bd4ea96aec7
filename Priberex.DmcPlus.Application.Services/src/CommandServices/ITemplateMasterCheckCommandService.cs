/*
 * Covers creating, changing and deleting master-check templates, plus cloning them, choosing their
 * control models and applying one to all centres; every method takes a distinct command type and
 * returns a bare Task, so no result or id comes back.
 */
using Priberex.DmcPlus.Application.Services.Commands;

namespace Priberex.DmcPlus.Application.Services.CommandServices;

public interface ITemplateMasterCheckCommandService
{
    Task CreaTemplateMasterCheckAsync(CreaTemplateMasterCheckCommand command);

    Task ModificaTemplateMasterCheckAsync(ModificaTemplateMasterCheckCommand command);
    Task EliminaTemplateMasterCheckAsync(EliminaTemplateMasterCheckCommand command);

    Task ImpostaModelliControlliUtilizzatiAsync(ImpostaModelliControlliUtilizzatiTemplateMasterCheckCommand command);

    Task ClonaTemplateMasterCheckAsync(ClonaTemplateMasterCheckCommand command);

    Task UtilizzaTemplateMasterPerTuttiCentriAsync(UtilizzaTemplateMasterCheckPerTuttiCentriCommand command);
}

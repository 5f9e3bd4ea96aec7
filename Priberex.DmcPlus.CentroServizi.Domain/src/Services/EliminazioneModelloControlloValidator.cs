/*
 * Checks a check model before it is deleted: the management view query says whether a template or
 * a master check still uses the model's id, and a yes is reported as MCM-03 through the handler.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

namespace Priberex.DmcPlus.CentroServizi.Domain.Services;

/// <summary>
/// A check model that a template or a master check still uses cannot be deleted.
/// </summary>
internal class EliminazioneModelloControlloValidator : IEliminazioneModelloControlloValidator
{
    private readonly IGestioneModelloControlloViewQuery gestioneModelloControlloViewQuery;
    /// <summary>
    /// Each validator creates its own handler instance, and Verifica opens a new context on every
    /// call.
    /// </summary>
    private readonly ValidatoriErrorNotificationHandler handler = new();

    public EliminazioneModelloControlloValidator(IGestioneModelloControlloViewQuery gestioneModelloControlloViewQuery) =>
        this.gestioneModelloControlloViewQuery = gestioneModelloControlloViewQuery;

    /// <summary>
    /// Only the aggregate's Id reaches the query, so any other state of the model does not affect
    /// the result.
    /// </summary>
    public async Task ValidateAsync(ModelloControlloMasterCheck aggregate) =>
        handler.Verifica(await gestioneModelloControlloViewQuery.ModelloControlloUtilizzatoAsync(aggregate.Id), handler.HandleModelloControlloUtilizzato);
}

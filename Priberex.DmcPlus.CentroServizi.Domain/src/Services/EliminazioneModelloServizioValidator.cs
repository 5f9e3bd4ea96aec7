/*
 * Checks a service model before it is deleted: the management view query is asked whether a
 * centre's service template still lists the model's id, and a yes is reported as MS-01.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

namespace Priberex.DmcPlus.CentroServizi.Domain.Services;

/// <summary>
/// A service model that a centre's service template still lists cannot be deleted.
/// </summary>
internal class EliminazioneModelloServizioValidator : IEliminazioneModelloServizioValidator
{
    private readonly IGestioneModelloServizioViewQuery gestioneModelloServizioViewQuery;
    private readonly ValidatoriErrorNotificationHandler handler = new();

    public EliminazioneModelloServizioValidator(IGestioneModelloServizioViewQuery gestioneModelloServizioViewQuery) =>
        this.gestioneModelloServizioViewQuery = gestioneModelloServizioViewQuery;

    /// <summary>
    /// The query's boolean is passed to Verifica unchanged as the error flag, so true means the
    /// model is in use and the delete is refused.
    /// </summary>
    public async Task ValidateAsync(ModelloServizio aggregate) =>
        handler.Verifica(await gestioneModelloServizioViewQuery.ModelloServizioUtilizzatoAsync(aggregate.Id), handler.HandleModelloServizioUtilizzato);
}

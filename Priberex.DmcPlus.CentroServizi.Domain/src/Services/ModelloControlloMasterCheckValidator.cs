/*
 * Checks a check model before it is saved. Both duplicate queries run first, and then a single
 * error context collects MCM-01 for a repeated code and MCM-02 for a repeated type. Because both
 * errors go into one context, a model that clashes on both counts gets both messages, whereas two
 * Verifica calls would open two separate contexts.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

namespace Priberex.DmcPlus.CentroServizi.Domain.Services;

/// <summary>
/// The code of a check model is unique, and so is each system type (tyres, brakes, lamps).
/// </summary>
internal class ModelloControlloMasterCheckValidator : IModelloControlloMasterCheckValidator
{
    private readonly IModelloControlloQuery modelloControlloQuery;
    private readonly ValidatoriErrorNotificationHandler handler = new();

    public ModelloControlloMasterCheckValidator(IModelloControlloQuery modelloControlloQuery) => this.modelloControlloQuery = modelloControlloQuery;

    public async Task ValidateAsync(ModelloControlloMasterCheck aggregate)
    {
        // Both queries receive the whole aggregate, so each can leave out the model being saved
        // when it looks for clashes.
        var codiceDuplicato = await modelloControlloQuery.EsisteModelloControlloConStessoCodice(aggregate);
        var tipoDuplicato = await modelloControlloQuery.EsisteModelloControlloStessoTipo(aggregate);
        // The context stays open until the method ends, so both checks can add their errors before
        // it is disposed.
        using var context = handler.CreateContext();
        if (codiceDuplicato)
        {
            handler.HandleCodiceModelloControlloDuplicato(context);
        }
        if (tipoDuplicato)
        {
            handler.HandleTipoModelloControlloDuplicato(context);
        }
    }
}

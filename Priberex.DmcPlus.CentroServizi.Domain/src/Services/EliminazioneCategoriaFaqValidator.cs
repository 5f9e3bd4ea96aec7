/*
 * Checks an FAQ category before it is deleted by asking the FAQ view query whether any FAQ lists
 * the category; a yes goes to the shared handler, which reports CF-01.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

namespace Priberex.DmcPlus.CentroServizi.Domain.Services;

/// <summary>
/// A category that some FAQ still belongs to cannot be deleted.
/// </summary>
internal class EliminazioneCategoriaFaqValidator : IEliminazioneCategoriaFaqValidator
{
    private readonly IFaqViewQuery faqViewQuery;
    private readonly ValidatoriErrorNotificationHandler handler = new();

    public EliminazioneCategoriaFaqValidator(IFaqViewQuery faqViewQuery) => this.faqViewQuery = faqViewQuery;

    /// <summary>
    /// FaqViewQuery runs this check over every FAQ through BuildQuery rather than only the active
    /// ones, so an expired or future FAQ still blocks the delete.
    /// </summary>
    public async Task ValidateAsync(CategoriaFaq aggregate) =>
        handler.Verifica(await faqViewQuery.CategoriaUtilizzataAsync(aggregate), handler.HandleCategoriaFaqUtilizzata);
}

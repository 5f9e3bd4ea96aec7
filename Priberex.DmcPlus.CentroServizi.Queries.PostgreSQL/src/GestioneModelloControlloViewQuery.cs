/*
 * Answers three read-only questions from the control-model view: a paged, filtered list of
 * editable models, whether a model is used by any master-check template, and which models a given
 * template can still adopt. Each method starts from BuildQuery on the EF base query, narrows it
 * with LINQ filters that Npgsql translates to PostgreSQL, and projects the rows into contract
 * models.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL
{
    public class GestioneModelloControlloViewQuery : EFQuery<Domain.QueryModel.GestioneModelloControlloView>, IGestioneModelloControlloViewQuery
    {
        public GestioneModelloControlloViewQuery(IDbContextAccess dbContextAccess) : base(dbContextAccess)
        {
        }

        public async Task<PagedQueryResult<ListaModelliControlliQueryModel>> ListaModelliControlliAsync(ListaModelliControlliQueryParameters parameters)
        {
            // Rows flagged NonModificabile never appear in this list, whatever the other
            // parameters.
            var queryable = BuildQuery().Where(x => !x.NonModificabile);

            // A null, empty or whitespace centre code does not mean all centres: it selects only
            // rows with no centre.
            if (!string.IsNullOrWhiteSpace(parameters.CodiceCentro))
                queryable = queryable.Where(x => x.CodiceCentro == parameters.CodiceCentro);
            else
                queryable = queryable.Where(x => x.IdCentro == null);

            if (!string.IsNullOrWhiteSpace(parameters.SearchText))
            {
                // Each space-separated word adds its own Where, so the words combine with AND. For
                // "abc def", a row must match both "abc" and "def". Codice is matched
                // case-insensitively with ILike, and Nome also ignores accents because Unaccent is
                // applied to both sides.
                var fragments = parameters.SearchText.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                foreach (var searchTextFragment in fragments)
                {
                    queryable = queryable.Where(x =>
                        EF.Functions.ILike(x.Codice, $"%{searchTextFragment}%") ||
                        EF.Functions.ILike(EF.Functions.Unaccent(x.Nome), EF.Functions.Unaccent($"%{searchTextFragment}%")));
                }
            }

            // QueryAsync receives the parameters together with the filtered query and applies the
            // projection; Tipo is turned into text with ToString.
            return await QueryAsync(
                queryable,
                parameters,
                x => new ListaModelliControlliQueryModel(
                    x.Id.Value,
                    x.IdCentro,
                    x.Codice,
                    x.Nome,
                    x.Tipo.ToString(),
                    x.Stato.Codice,
                    x.NumeroTemplateMasterCheckUtilizzatori));
        }

        public async Task<bool> ModelloControlloUtilizzatoAsync(Identity idModelloControllo)
        {
            // Yields false both when no row has this id and when its user count is zero.
            return await BuildQuery()
                .Where(x => x.Id == idModelloControllo)
                .AnyAsync(x => x.NumeroTemplateMasterCheckUtilizzatori > 0);
        }

        public async Task<IEnumerable<RiepilogoModelloControlloDisponibilePerTemplateMasterCheck>> ModelliControlloDisponibiliPerTemplateMasterCheckAsync(TemplateMasterCheck templateMasterCheck)
        {
            var idTemplateMasterCheck = templateMasterCheck.Id.Value;
            // A template without a centre gives null, so only models without a centre pass the
            // filter below.
            var idCentro = templateMasterCheck.IdCentro.Match(x => (Guid?)x.Value, () => null);

            // The rows are loaded with ToListAsync before Select, so the projection runs in
            // memory; its last argument is true when the model belongs to a centre.
            return (await BuildQuery()
                .Where(x =>
                    (x.IdCentro == null || x.IdCentro == idCentro) &&
                    !x.IdsTemplateMasterCheckUtilizzatori.Contains(idTemplateMasterCheck))
                .ToListAsync())
                .Select(x => new RiepilogoModelloControlloDisponibilePerTemplateMasterCheck(
                    x.Id.Value,
                    x.Codice,
                    x.Nome,
                    x.Testo,
                    x.Tipo.Codice,
                    x.Stato.Codice,
                    x.IdCentro.HasValue));
        }
    }
}

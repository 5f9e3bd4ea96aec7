/*
 * Reads the master check template view in PostgreSQL. One method returns a paged, filtered list of
 * templates, and another tells whether a template is used by any center. Both start from
 * BuildQuery of the EF base class and add LINQ filters that run in the database.
 */
using System.Linq.Expressions;

using System;
using System.Linq;
using System.Threading.Tasks;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Microsoft.EntityFrameworkCore;
using Npgsql.EntityFrameworkCore.PostgreSQL;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL
{
    public class GestioneTemplateMasterCheckViewQuery : EFQuery<GestioneTemplateMasterCheckView>, IGestioneTemplateMasterCheckViewQuery
    {
        public GestioneTemplateMasterCheckViewQuery(IDbContextAccess dbContextAccess) : base(dbContextAccess)
        {
        }
        
        public async Task<PagedQueryResult<ListaTemplateMasterCheckQueryModel>> ListaTemplateMasterCheckAsync(ListaTemplateMasterCheckQueryParameters parameters)
        {
            var query = BuildQuery();

            // With a center code, the list keeps shared templates (null IdCentro) plus those of
            // that center. Without one, it keeps only shared templates.
            if (!string.IsNullOrWhiteSpace(parameters.CodiceCentro))
                query = query.Where(x => x.IdCentro == null || x.CodiceCentro == parameters.CodiceCentro);
            else
                query = query.Where(x => x.IdCentro == null);

            if (!string.IsNullOrWhiteSpace(parameters.SearchText))
            {
                // Each space-separated fragment adds its own Where, so every fragment must match:
                // "ab cd" keeps a row only if both "ab" and "cd" occur in Codice or Nome. ILike
                // ignores case, and Unaccent on both sides makes the Nome match ignore accents.
                foreach (var searchTextFragment in parameters.SearchText.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Where(x => 
                        EF.Functions.ILike(x.Codice, $"%{searchTextFragment}%") ||
                        EF.Functions.ILike(EF.Functions.Unaccent(x.Nome), EF.Functions.Unaccent($"%{searchTextFragment}%")));
                }
            }

            return await QueryAsync(query, parameters, x => new ListaTemplateMasterCheckQueryModel(
                x.Id.Value,
                x.IdCentro,
                x.Codice,
                x.Nome,
                x.Stato.Codice,
                x.NumeroCentriUtilizzatori,
                x.CodiciCentriUtilizzatori,
                x.NumeroCentriUtilizzanoComePredefinito,
                x.IdCentro.HasValue));
        } 
        
        /// <summary>
        /// The Where on the id runs before AnyAsync, so an unknown id gives false, just as a
        /// template with zero using centers does.
        /// </summary>
        public async Task<bool> TemplateMasterCheckUtilizzatoDaAlmenoUnCentroAsync(Identity idTemplateMasterCheck)
            => await BuildQuery().Where(x => x.Id == idTemplateMasterCheck).AnyAsync(x => x.NumeroCentriUtilizzatori > 0);
    }
}

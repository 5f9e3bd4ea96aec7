/*
 * Lists the additional jobs of one work sheet as a paged result, reading LavoroAddizionaleView
 * through the EF base class and projecting each row into the list model.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Microsoft.EntityFrameworkCore;
using Npgsql.EntityFrameworkCore.PostgreSQL;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL
{
    public class LavoroAddizionaleViewQuery : EFQuery<LavoroAddizionaleView>, ILavoroAddizionaleViewQuery
    {
        public LavoroAddizionaleViewQuery(IDbContextAccess dbContextAccess) : base(dbContextAccess)
        {
        }

        public async Task<PagedQueryResult<ListaLavoriQueryModel>> ListaLavoriAsync(ListaLavoriQueryParameters parameters)
        {
            // The parameter holds a raw id, so Identity.From wraps it to compare with
            // SchedaDiLavoroId. Only jobs of that sheet remain.
            var query = BuildBaseQuery(true).Where(x => x.SchedaDiLavoroId == Identity.From(parameters.IdSchedaDiLavoro));

            // When they are absent, Match turns the optional fields into nulls: assigned worker
            // and bay, comment, quantity and job change. The second and fifth values of the model
            // are always null and an empty string.
            return await QueryAsync(query, parameters, x => new ListaLavoriQueryModel(
                x.Id.Value,
                null,
                x.Categoria.ToString(),
                x.Categoria.Codice,
                string.Empty,
                x.Descrizione,
                x.IdAddettoAssegnato.Match(c => c.Value, () => (Guid?) null),
                x.AddettoAssegnato,
                x.IdPonteAssegnato.Match(c => c.Value, () => (Guid?) null),
                x.PonteAssegnato,
                x.Commento.Match(c => c.Valore, () => (string) null),
                x.PrezzoUnitario,
                x.Quantita.Match(q => q.Value, () => (decimal?) null),
                x.PrezzoComplessivo,
                x.Eseguito,
                x.AddettoEsecuzione,
                x.DataEsecuzione,
                x.CambioLavoro.Match(a => a.Codice, () => (string) null)
            ));
        }
    }
}

/*
 * Returns one work sheet's works as a paged list: the base query over LavoroAggiuntoDalTecnicoView
 * is filtered by the sheet id from the parameters, then QueryAsync pages it and projects each row
 * into ListaLavoriQueryModel.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL
{
    public class LavoroAggiuntoDalTecnicoViewQuery : EFQuery<LavoroAggiuntoDalTecnicoView>, ILavoroAggiuntoDalTecnicoViewQuery
    {
        public LavoroAggiuntoDalTecnicoViewQuery(IDbContextAccess dbContextAccess)
            : base(dbContextAccess)
        {
        }

        public async Task<PagedQueryResult<ListaLavoriQueryModel>> ListaLavoriAsync(
            ListaLavoriQueryParameters parameters)
        {
            // Identity.From wraps the raw IdSchedaDiLavoro so it compares with the typed
            // SchedaDiLavoroId.
            var query = this.BuildBaseQuery(true)
                .Where(x => x.SchedaDiLavoroId == Identity.From(parameters.IdSchedaDiLavoro))
                ;

            // Optional fields such as IdAddettoAssegnato, Commento, Quantita and CambioLavoro are
            // unwrapped with Match, giving null when absent; the second argument is always null
            // and the fifth an empty string.
            return await this.QueryAsync(query, parameters, x =>
                new ListaLavoriQueryModel(x.Id.Value, null, x.Categoria.ToString(), x.Categoria.Codice, "", x.Descrizione, x.IdAddettoAssegnato.Match(c => (System.Guid?)c.Value, () => null), x.AddettoAssegnato, x.IdPonteAssegnato.Match(c => (System.Guid?)c.Value, () => null), x.PonteAssegnato, x.Commento.Match(c => c.Valore, () => null), x.PrezzoUnitario, x.Quantita.Match(q => (decimal?)q.Value, () => null), x.PrezzoComplessivo, x.Eseguito, x.AddettoEsecuzione, x.DataEsecuzione, x.CambioLavoro.Match(a => a.Codice, () => null)));
        }
    }
}

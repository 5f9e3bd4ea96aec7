/*
 * Reads the work rows of one job sheet as a paged list. A base query from the EFQuery base is
 * filtered by job-sheet id, then passed to QueryAsync together with the paging parameters and a
 * row projection, and QueryAsync returns the PagedQueryResult. In the projection, optional domain
 * values are flattened to nullable columns.
 */
using System.Collections.Immutable;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public class LavoroViewQuery : EFQuery<LavoroView>, ILavoroViewQuery
{
    public LavoroViewQuery(IDbContextAccess dbContextAccess)
        : base(dbContextAccess)
    {
    }

    public async Task<PagedQueryResult<ListaLavoriQueryModel>> ListaLavoriAsync(ListaLavoriQueryParameters parameters)
    {
        // The filter compares against Identity.From of the raw parameter id, so both sides are the
        // same identity type. Each Match call maps a present value to its plain value and an
        // absent one to null; for example, an absent Quantita yields a null decimal, not zero.
        return await QueryAsync(
            BuildBaseQuery(true).Where(x => x.SchedaDiLavoroId == Identity.From(parameters.IdSchedaDiLavoro)),
            parameters,
            x => new ListaLavoriQueryModel(
                x.Id.Value,
                x.NumeroRigaErp.Match<int?>(a => a, () => null),
                x.Categoria.ToString(),
                x.Categoria.Codice,
                x.CodiceArticolo.Match(c => c.Codice, () => null),
                x.Descrizione,
                x.IdAddettoAssegnato.Match(c => (Guid?)c.Value, () => null),
                x.AddettoAssegnato,
                x.IdPonteAssegnato.Match(c => (Guid?)c.Value, () => null),
                x.PonteAssegnato,
                x.Commento.Match(c => c.Valore, () => null),
                x.PrezzoUnitario,
                x.Quantita.Match(q => (decimal?)q.Value, () => null),
                x.PrezzoComplessivo,
                x.Eseguito,
                x.AddettoEsecuzione,
                x.DataEsecuzione,
                x.CambioLavoro.Match(d => d.Codice, () => null)));
    }
}

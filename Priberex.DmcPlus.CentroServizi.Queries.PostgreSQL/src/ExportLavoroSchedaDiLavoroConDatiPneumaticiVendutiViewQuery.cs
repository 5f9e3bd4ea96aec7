/*
 * Lists the work rows of the sold-tyre export view, optionally limited to given work sheets, and
 * sorts them by TipoLavoro and then Categoria.
 */
#nullable disable

using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public class ExportLavoroSchedaDiLavoroConDatiPneumaticiVendutiViewQuery
    : EFQuery<ExportLavoroSchedaDiLavoroConDatiPneumaticiVendutiView>,
        IExportLavoroSchedaDiLavoroConDatiPneumaticiVendutiViewQuery
{
    public ExportLavoroSchedaDiLavoroConDatiPneumaticiVendutiViewQuery(IDbContextAccess dbContextAccess)
        : base(dbContextAccess)
    {
    }

    public async Task<IEnumerable<ExportLavoroSchedaDiLavoroConDatiPneumaticiVendutiView>> ListaLavoriAsync(IEnumerable<Identity> idsSchedeDiLavoro)
    {
        var baseQuery = BuildBaseQuery(true);

        // An empty id list applies no filter here, so every row in the view is returned.
        if (idsSchedeDiLavoro.Any())
        {
            baseQuery = baseQuery.Where(x => idsSchedeDiLavoro.Contains(x.IdSchedaDiLavoro));
        }
        
        // Both sort keys are applied in the database before the rows are loaded.
        return await baseQuery.OrderBy(x => x.TipoLavoro).ThenBy(x => x.Categoria).ToListAsync();
    }
}

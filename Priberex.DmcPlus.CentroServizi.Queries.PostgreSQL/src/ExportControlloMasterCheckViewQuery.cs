/*
 * Returns the master-check control rows that belong to the given work sheets, filtered in the
 * database by IdSchedaDiLavoro.
 */
#nullable disable

using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public class ExportControlloMasterCheckViewQuery
    : EFQuery<ExportControlloMasterCheckView>, IExportControlloMasterCheckViewQuery
{
    public ExportControlloMasterCheckViewQuery(IDbContextAccess dbContextAccess)
        : base(dbContextAccess)
    {
    }

    public async Task<IEnumerable<ExportControlloMasterCheckView>> ListaControlliAsync(ExportSchedaDiLavoroQueryParameters parameters, IEnumerable<Identity> ids)
    {
        var baseQuery = BuildBaseQuery(true);
        
        // An empty id list returns an empty result at once, without querying, rather than
        // returning every row.
        if (ids.Any())
        {
            // Contains is translated into a database-side membership test on IdSchedaDiLavoro.
            baseQuery = baseQuery.Where(x => ids.Contains(x.IdSchedaDiLavoro));
        }
        else
        {
            return Enumerable.Empty<ExportControlloMasterCheckView>();
        }

        return await baseQuery.ToListAsync();
    }
}

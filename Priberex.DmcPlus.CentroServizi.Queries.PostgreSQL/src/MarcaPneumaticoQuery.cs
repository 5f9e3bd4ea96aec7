/*
 * Reads tyre brands from the MarcaPneumatico aggregate set. It offers a lookup of one brand by
 * exact name, a full list, and an id-to-name map for drop-downs. Both lists are sorted by Ordine,
 * then by Nome.
 */
using System.Collections.Immutable;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public class MarcaPneumaticoQuery : EFAggregateRootQuery<MarcaPneumatico>, IMarcaPneumaticoQuery
{
    public MarcaPneumaticoQuery(IDbContextAccess dbContextAccess)
        : base(dbContextAccess)
    {
    }

    public async Task<Maybe<MarcaPneumatico>> FindByMarcaAsync(string marca)
    {
        // SingleOrDefaultAsync throws if more than one brand has this name. If no brand matches it
        // returns null, which the next line turns into Nothing.
        var entity = await BuildQuery().SingleOrDefaultAsync(p => marca == p.Nome);
        return entity?.ToMaybe() ?? new Nothing<MarcaPneumatico>();
    }

    public async Task<IEnumerable<MarcaPneumaticoQueryModel>> GetAllAsync()
    {
        // The sorted rows are loaded first and then projected to query models in memory, so the
        // list keeps the database order.
        return (await BuildQuery().OrderBy(m => m.Ordine).ThenBy(m => m.Nome).ToListAsync()).Select(
            m => new MarcaPneumaticoQueryModel
            {
                Id = m.Id.Value,
                Nome = m.Nome,
            });
    }

    public async Task<Dictionary<Guid, string>> DropDownMarchePneumaticoAsync()
    {
        return await BuildQuery().OrderBy(m => m.Ordine).ThenBy(m => m.Nome)
            .ToDictionaryAsync(x => x.Id.Value, x => x.Nome);
    }
}

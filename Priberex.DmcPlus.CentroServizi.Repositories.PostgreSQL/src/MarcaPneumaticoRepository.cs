/*
 * Reads MarcaPneumatico records by id, in full, or by a name match with a fallback to the
 * catch-all brand. The name lookup uses PostgreSQL's case-insensitive ILIKE and raises an error
 * when even the fallback brand is missing.
 */
namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;

using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Microsoft.EntityFrameworkCore;
using Npgsql;
using CentroServizi.Domain.Model.Aggregates;
using CentroServizi.Domain.Repositories;

public sealed class MarcaPneumaticoRepository : AuditedEFRepository<MarcaPneumatico>, IMarcaPneumaticoRepository
{
    public MarcaPneumaticoRepository(
            IDbContextAccess dbContextAccess,
            ICurrentUserInfoProvider currentUserInfoProvider
        ) : base(dbContextAccess, currentUserInfoProvider)
    {
    }

    /// <summary>
    /// The ids collection is translated into a SQL membership test. An empty collection yields an
    /// empty list, and unknown ids are skipped.
    /// </summary>
    public async Task<IEnumerable<MarcaPneumatico>> FindByIds(IEnumerable<Identity> ids) => await BuildBaseQuery()
        .Where(x => ids.Contains(x.Id))
        .ToListAsync();

    public async Task<IEnumerable<MarcaPneumatico>> FindAll() =>
        await BuildBaseQuery()
        .ToListAsync();

    public async Task<MarcaPneumatico> FindByNomeOrAltroAsync(string nomeMarca)
    {
        // The name is wrapped in % for a substring match, so "piRel" matches "Pirelli". An empty
        // string becomes "%%", which matches any row.
        var marca = await BuildBaseQuery()
            .FirstOrDefaultAsync(x => EF.Functions.ILike(x.Nome, $"%{nomeMarca}%"));

        if (marca != null)
        {
            return marca;
        }

        // With no name match, this falls back to the first brand whose name contains "altro" in
        // any case.
        marca = await BuildBaseQuery()
            .FirstOrDefaultAsync(x => EF.Functions.ILike(x.Nome, "%altro%"));

        // Without that fallback brand, the method throws an ArgumentException instead of returning
        // null.
        if (marca == null)
        {
            throw new ArgumentException("Non è stata definita la marca ALTRO");
        }

        return marca;
    }
}

/*
 * Declares audited MarcaPneumatico persistence with lookups by a set of identities and by a brand
 * name string, plus a full listing; the name lookup returns the aggregate unwrapped, not Maybe.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Repositories;

public interface IMarcaPneumaticoRepository : IAuditedRepository<MarcaPneumatico>, DddInfrastructure.Core.IRepository<MarcaPneumatico>
{
    Task<IEnumerable<MarcaPneumatico>> FindByIds(IEnumerable<Identity> ids);

    Task<MarcaPneumatico> FindByNomeOrAltroAsync(string nomeMarca);

    Task<IEnumerable<MarcaPneumatico>> FindAll();
}

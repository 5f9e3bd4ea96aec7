/*
 * Read-only queries over the TipoAlimentazione aggregate. Both sort by Ordine and then by
 * Descrizione, and turn the rows either into query models or into a dropdown map keyed by Guid.
 */
using System.Collections.Generic;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using System.Linq;
using System.Threading.Tasks;
using Priberex.DddInfrastructure.EF;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public sealed class TipoAlimentazioneQuery : EFAggregateRootQuery<TipoAlimentazione>, ITipoAlimentazioneQuery
{
    public TipoAlimentazioneQuery(IDbContextAccess dbContextAccess)
        : base(dbContextAccess)
    {
    }

    /// <summary>
    /// The sorted rows are loaded with ToListAsync before the select, so the projection to
    /// TipoAlimentazioneQueryModel runs in memory on the materialized entities.
    /// </summary>
    public async Task<IEnumerable<TipoAlimentazioneQueryModel>> GetAllAsync() =>
        from x in await this.BuildQuery()
            .OrderBy(x => x.Ordine)
            .ThenBy(x => x.Descrizione)
            .ToListAsync()
        select new TipoAlimentazioneQueryModel()
        {
            Id = x.Id.Value,
            Codice = x.Codice,
            Descrizione = x.Descrizione,
            Ordine = x.Ordine
        };

    /// <summary>
    /// Keys are the unwrapped Id values and values are the descriptions; two rows with the same Id
    /// would make ToDictionaryAsync throw.
    /// </summary>
    public async Task<Dictionary<System.Guid, string>> DropDownTipiAlimentazioneAsync() =>
        await this.BuildQuery()
            .OrderBy(m => m.Ordine)
            .ThenBy(m => m.Descrizione)
            .ToDictionaryAsync(x => x.Id.Value, x => x.Descrizione);
}

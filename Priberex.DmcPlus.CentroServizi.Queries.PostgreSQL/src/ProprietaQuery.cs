/*
 * Reads Proprieta aggregates through EF for three uses: a drop-down list, a lookup by code that
 * returns the aggregate itself, and a lookup by id that returns a flat DettaglioProprieta. The two
 * lookups report a missing row as Nothing rather than null.
 */
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL
{
    public class ProprietaQuery : EFAggregateRootQuery<Proprieta>, IProprietaQuery
    {
        public ProprietaQuery(IDbContextAccess dbContextAccess) : base(dbContextAccess)
        {
        }

        public async Task<Dictionary<Guid, string>> DropDownProprietaAsync()
        {
            // Each entry is keyed by the id value, and its text combines name and code, so a
            // RagioneSociale of "Rossi Srl" with code "P01" becomes "Rossi Srl (P01)".
            return await BuildQuery()
                .OrderBy(x => x.RagioneSociale)
                .ToDictionaryAsync( x => x.Id.Value, x => x.RagioneSociale.Valore + " (" + x.CodiceProprieta.Codice + ")");
        }

        public async Task<Maybe<Proprieta>> FindByCodiceAsync(CodiceProprieta codice)
        {
            // SingleOrDefaultAsync throws if more than one row has this code. A null result falls
            // through the null-conditional to the ?? and becomes Nothing.
            return (await BuildQuery().SingleOrDefaultAsync(p => p.CodiceProprieta == codice))?.ToMaybe() ?? new Nothing<Proprieta>();
        }

        public async Task<Maybe<DettaglioProprieta>> FindByIdAsync(Identity id)
        {
            Proprieta proprieta = await BuildQuery()
                .SingleOrDefaultAsync(p => p.Id == id);

            // When no row has this id, Nothing is returned before any value object is read.
            if (proprieta == null)
                return new Nothing<DettaglioProprieta>();

            return new DettaglioProprieta()
            {
                Id = proprieta.Id.Value,
                CodiceProprieta = proprieta.CodiceProprieta.Codice,
                RagioneSociale = proprieta.RagioneSociale.Valore,
                PartitaIva = proprieta.PartitaIva.Valore
            }.ToMaybe();
        }
    }
}

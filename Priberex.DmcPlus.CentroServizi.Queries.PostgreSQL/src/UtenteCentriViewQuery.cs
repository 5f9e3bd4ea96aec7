/*
 * Looks up a user by username in UtenteCentriView and returns it together with its linked centres
 * as a Maybe of UtenteCentriQueryModel.
 */
using System;
using System.Collections.Immutable;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using System.Threading.Tasks;
using System.Linq;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public class UtenteCentriViewQuery : EFQuery<UtenteCentriView>, IUtenteCentriViewQuery
{
    public UtenteCentriViewQuery(IDbContextAccess dbContextAccess)
        : base(dbContextAccess)
    {
    }

    public async Task<Maybe<UtenteCentriQueryModel>> TrovaUtenteAsync(string username)
    {
        // This is an exact equality match on Username, unlike the ILike matches used by the other
        // queries.
        var utente = await BuildQuery()
            .FirstOrDefaultAsync(x => x.Username == username);

        // Each DatiCentri entry becomes a DatiCentroUtenteQueryModel holding id, name and code,
        // collected into an immutable list; an unknown username gives Nothing.
        return utente != null
            ? new UtenteCentriQueryModel(utente.Id.Value, utente.Username, utente.Password, utente.Profilo, utente.DatiCentri
            .Select(x => new DatiCentroUtenteQueryModel(x.Id, x.Nome, x.Codice)).ToImmutableList()).ToMaybe()
            : new Nothing<UtenteCentriQueryModel>();
    }
}

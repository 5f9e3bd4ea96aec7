using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Microsoft.EntityFrameworkCore;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;

/// <summary>
/// The <see cref="TipoAlimentazione" /> Repository using the PostgreSQL database.
/// </summary>
public sealed class TipoAlimentazioneRepository : AuditedEFRepository<TipoAlimentazione>, ITipoAlimentazioneRepository
{
    /// <summary>
    /// Creates a new instance of <see cref="TipoAlimentazioneRepository"/>.
    /// </summary>
    /// <param name="dbContextAccess">Database context</param>
    /// <param name="currentUserInfoProvider">Current user service</param>
    public TipoAlimentazioneRepository(IDbContextAccess dbContextAccess,
        ICurrentUserInfoProvider currentUserInfoProvider)
        : base(dbContextAccess, currentUserInfoProvider)
    {
    }

    /// <inheritdoc />
    public async Task<Maybe<TipoAlimentazione>> FindByCodice(string codice) =>
        (await BuildBaseQuery(true).FirstOrDefaultAsync(x => EF.Functions.ILike(x.Codice, codice)))
        .ToMaybe();
}

/*
 * Looks up signature-capture devices through the EF aggregate-root query and projects each into a
 * DettaglioDispositivoAcquisizioneFirma with its id value, name and password. One method fetches a
 * single device by identity and wraps it in Maybe; the other lists the devices whose IdCentro
 * matches the given centre.
 */
#nullable disable

using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public class DispositivoAcquisizioneFirmaQuery
    : EFAggregateRootQuery<DispositivoAcquisizioneFirma>, IDispositivoAcquisizioneFirmaQuery
{
    public DispositivoAcquisizioneFirmaQuery(IDbContextAccess dbContextAccess)
        : base(dbContextAccess)
    {
    }

    public async Task<Maybe<DettaglioDispositivoAcquisizioneFirma>> DettaglioDispositivoAcquisizioneFirma(
        Identity id)
    {
        // The Id filter runs in the database and the first match is taken.
        var dispositivoAcquisizioneFirma = await BuildQuery().FirstOrDefaultAsync(x => x.Id == id);
        if (dispositivoAcquisizioneFirma is null)
        {
            // A missing device gives Nothing instead of null or an exception.
            return new Nothing<DettaglioDispositivoAcquisizioneFirma>();
        }

        return new DettaglioDispositivoAcquisizioneFirma(
                dispositivoAcquisizioneFirma.Id.Value,
                dispositivoAcquisizioneFirma.Nome,
                dispositivoAcquisizioneFirma.Password)
            .ToMaybe();
    }

    public async Task<IEnumerable<DettaglioDispositivoAcquisizioneFirma>> DispositiviConfigurati(Centro centro)
    {
        // The rows are loaded before projection, so the mapping runs in memory. A centre with no
        // devices gives an empty sequence.
        var dispositiviConfigurati = await BuildQuery().Where(x => x.IdCentro == centro.Id).ToListAsync();
        return dispositiviConfigurati.Select(x => new DettaglioDispositivoAcquisizioneFirma(
            x.Id.Value,
            x.Nome,
            x.Password));
    }
}

/*
 * Serves queries on dispositivi acquisizione firma: a detail by id with no validation, and the
 * list of configured dispositivi for the current user's centro. The list follows the shared
 * pattern of context, centro lookup and IfIsValidAsync, while the detail wraps the Guid with
 * Identity.From and forwards it.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public class DispositivoAcquisizioneFirmaQueryService : IDispositivoAcquisizioneFirmaQueryService
{
    private readonly DmcApplicationServiceValidator validator;
    private readonly IDispositivoAcquisizioneFirmaQuery dispositivoAcquisizioneFirmaQuery;

    public DispositivoAcquisizioneFirmaQueryService(DmcApplicationServiceValidator validator,
        IDispositivoAcquisizioneFirmaQuery dispositivoAcquisizioneFirmaQuery)
    {
        this.validator = validator;
        this.dispositivoAcquisizioneFirmaQuery = dispositivoAcquisizioneFirmaQuery;
    }

    /// <summary>
    /// The lookup is by id alone, with no context or centro check, and the Maybe from the query is
    /// returned as is.
    /// </summary>
    public async Task<Maybe<DettaglioDispositivoAcquisizioneFirma>> DettaglioDispositivo(Guid id)
    {
        return await dispositivoAcquisizioneFirmaQuery.DettaglioDispositivoAcquisizioneFirma(Identity.From(id));
    }
    
    /// <summary>
    /// The centro is resolved into the context first and unwrapped only inside the delegate passed
    /// to IfIsValidAsync.
    /// </summary>
    public async Task<IEnumerable<DettaglioDispositivoAcquisizioneFirma>> DispositiviConfigurati()
    {
        using var context = validator.CreateContext();
        var centro = await validator.CentroDaUtenteCorrenteAsync(context);
        return await context.IfIsValidAsync(async () =>
            await dispositivoAcquisizioneFirmaQuery.DispositiviConfigurati(centro.ForceGetValue()));
    }
}

/*
 * Reads signature acquisition devices, either one by id as an optional detail or all configured
 * devices as a sequence.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public interface IDispositivoAcquisizioneFirmaQueryService
{
    Task<Maybe<DettaglioDispositivoAcquisizioneFirma>> DettaglioDispositivo(Guid id);

    Task<IEnumerable<DettaglioDispositivoAcquisizioneFirma>> DispositiviConfigurati();
}

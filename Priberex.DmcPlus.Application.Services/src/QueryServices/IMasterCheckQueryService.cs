/*
 * Fetches a finished master check by DMC id; the Maybe wrapper covers the case where none is
 * found.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public interface IMasterCheckQueryService
{
    Task<Maybe<ApiMasterCheckTerminatoDmcQueryModel>> DatiMasterCheckTerminato(Guid dmcId);
}

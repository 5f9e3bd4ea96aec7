/*
 * FindByIdAsync returns CentroQueryModel without Maybe, unlike DettaglioCentroAsync, so its
 * signature does not express an absent result.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface ICentroQuery
{
    public Task<CentroQueryModel> FindByIdAsync(Identity id);

    Task<Maybe<DettaglioCentro>> DettaglioCentroAsync(Identity id);

    Task<Dictionary<Guid, string>> DropDownCentriAsync();
}

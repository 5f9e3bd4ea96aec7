/*
 * Proprieta lookups: a detail by Identity, the aggregate by its CodiceProprieta, and a
 * Guid-to-string drop-down map.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IProprietaQuery
{
    Task<Maybe<DettaglioProprieta>> FindByIdAsync(Identity id);

    /// <summary>
    /// Looks up by the CodiceProprieta value object and returns the Proprieta aggregate, not a
    /// query model, inside Maybe.
    /// </summary>
    Task<Maybe<Proprieta>> FindByCodiceAsync(CodiceProprieta codice);

    Task<Dictionary<Guid, string>> DropDownProprietaAsync();
}

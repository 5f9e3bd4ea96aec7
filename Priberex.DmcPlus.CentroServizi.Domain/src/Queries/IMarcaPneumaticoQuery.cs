/*
 * MarcaPneumatico lookups come in three forms: the aggregate found by its marca string, every
 * brand as query models, and a Guid-keyed string map for drop-downs.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IMarcaPneumaticoQuery
{
    /// <summary>
    /// Returns the aggregate itself inside Maybe, so callers must handle a marca string that
    /// matches nothing.
    /// </summary>
    Task<Maybe<MarcaPneumatico>> FindByMarcaAsync(string marca);

    Task<IEnumerable<MarcaPneumaticoQueryModel>> GetAllAsync();

    Task<Dictionary<Guid, string>> DropDownMarchePneumaticoAsync();
}

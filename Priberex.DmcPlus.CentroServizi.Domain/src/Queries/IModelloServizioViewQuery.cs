/*
 * One read lists ModelloServizioQueryModel entries for a loaded Centro aggregate, returned
 * unpaged.
 */
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IModelloServizioViewQuery
{
    Task<IEnumerable<ModelloServizioQueryModel>> ModelliServizioPerCentroAsync(Centro centro);
}

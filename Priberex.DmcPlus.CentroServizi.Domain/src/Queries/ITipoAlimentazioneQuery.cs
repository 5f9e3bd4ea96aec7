/*
 * TipoAlimentazione reads: every entry as query models, and a Guid-to-string drop-down map.
 */
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface ITipoAlimentazioneQuery
{
    Task<IEnumerable<TipoAlimentazioneQueryModel>> GetAllAsync();

    Task<Dictionary<Guid, string>> DropDownTipiAlimentazioneAsync();
}

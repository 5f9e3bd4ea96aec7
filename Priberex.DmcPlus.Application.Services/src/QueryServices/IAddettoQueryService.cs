/*
 * Reads addetto data in three shapes. It gives a paged list filtered by parameters, two
 * Guid-to-string dictionaries for drop-downs, and the DatiAddetto available for the current
 * centre.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public interface IAddettoQueryService
{
    Task<PagedQueryResult<ListaAddettiQueryModel>> ListaAddettiAsync(ListaAddettiQueryParameters parameters);

    /// <summary>
    /// Lista tutti gli addtti utilizzabili come tecnico
    /// </summary>
    /// <returns>Lista degli addetti centro</returns>
    Task<Dictionary<Guid, string>> DropDownAddettiAsync();

    /// <summary>
    /// Returns the same Guid-to-string shape as DropDownAddettiAsync.
    /// </summary>
    Task<Dictionary<Guid, string>> DropDownAddettiTecniciAsync();
    
    /// <summary>
    /// Takes no centre id, so the current centre must come from the implementation's own context.
    /// </summary>
    Task<IEnumerable<DatiAddetto>> AddettiDisponibiliCentroCorrenteAsync();
}

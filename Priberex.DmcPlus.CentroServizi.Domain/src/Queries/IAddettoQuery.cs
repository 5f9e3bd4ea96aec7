/*
 * Declares read operations over Addetto data, mostly scoped by Centro. They cover a detail lookup
 * by id, a paged list, a lookup by name, dropdown dictionaries keyed by Guid and a list of
 * DatiAddetto.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IAddettoQuery
{
    Task<Maybe<DettaglioAddetto>> DettaglioAddetto(Identity id);

    Task<PagedQueryResult<ListaAddettiQueryModel>> ListaAddettiAsync(Centro centro,
        ListaAddettiQueryParameters parameters);

    /// <summary>
    /// Returns the domain Addetto wrapped in Maybe, not a query model.
    /// </summary>
    Task<Maybe<Addetto>> FindAddettoAsync(Identity IdCentro, string cognome, string nome);

    Task<Dictionary<Guid, string>> DropDownAddettiAsync(Centro centro);

    /// <summary>
    /// The technician dropdown also takes the ConfigurazioneCentro alongside the Centro.
    /// </summary>
    Task<Dictionary<Guid, string>> DropDownAddettiTecniciAsync(Centro centro,
        ConfigurazioneCentro configurazioneCentro);

    Task<IEnumerable<DatiAddetto>> AddettiDisponibiliAsync(Centro centro);
}

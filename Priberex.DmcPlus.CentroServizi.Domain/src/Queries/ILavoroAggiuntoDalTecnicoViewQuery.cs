/*
 * One paged ListaLavoriAsync read whose signature matches ILavoroViewQuery and
 * ILavoroAddizionaleViewQuery exactly, taking ListaLavoriQueryParameters.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface ILavoroAggiuntoDalTecnicoViewQuery
{
    Task<PagedQueryResult<ListaLavoriQueryModel>> ListaLavoriAsync(ListaLavoriQueryParameters parameters);
}

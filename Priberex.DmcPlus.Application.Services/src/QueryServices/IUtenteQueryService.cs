/*
 * Lists utenti as a paged result filtered by ListaUtentiQueryParameters.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public interface IUtenteQueryService
{
    Task<PagedQueryResult<ListaUtentiQueryModel>> ListaUtentiAsync(ListaUtentiQueryParameters parameters);
}

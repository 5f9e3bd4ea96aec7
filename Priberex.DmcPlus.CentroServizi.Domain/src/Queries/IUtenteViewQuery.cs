/*
 * Declares a read-side contract returning one page of user list rows, shaped by a parameters
 * object.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IUtenteViewQuery
{
    Task<PagedQueryResult<ListaUtentiQueryModel>> ListaUtentiAsync(ListaUtentiQueryParameters parameters);
}

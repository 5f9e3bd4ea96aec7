/*
 * Returns a paged list of users by running the view query inside IfIsValidAsync on a validator
 * context.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;

namespace Priberex.DmcPlus.Application.Services.QueryServices
{
    public class UtenteQueryService : IUtenteQueryService
    {
        private readonly DmcApplicationServiceValidator validator;
        private readonly IUtenteViewQuery utenteViewQuery;

        public UtenteQueryService(DmcApplicationServiceValidator validator,
            IUtenteViewQuery utenteViewQuery)
        {
            this.validator = validator;
            this.utenteViewQuery = utenteViewQuery;
        }

        public async Task<PagedQueryResult<ListaUtentiQueryModel>> ListaUtentiAsync(ListaUtentiQueryParameters parameters)
        {
            // The context is created and disposed on each call. No lookup runs before
            // IfIsValidAsync, so validity depends only on the freshly created context.
            using var context = validator.CreateContext();
            return await context.IfIsValidAsync(async () =>
            {
                return await utenteViewQuery.ListaUtentiAsync(parameters);
            });
        }
    }
}

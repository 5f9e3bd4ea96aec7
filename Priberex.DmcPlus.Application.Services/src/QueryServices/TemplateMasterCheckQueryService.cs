/*
 * Serves template master check reads to the application layer by delegating to three query
 * objects. Only the drop-down list is scoped: it resolves the current user's centre through a
 * validator context and runs its query inside IfIsValidAsync. The lookup by id and the paged list
 * go straight to their queries with no context.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;

namespace Priberex.DmcPlus.Application.Services.QueryServices
{
    public class TemplateMasterCheckQueryService : ITemplateMasterCheckQueryService
    {
        private readonly DmcApplicationServiceValidator validator;
        private readonly ITemplateMasterCheckQuery templateMasterCheckQuery;
        private readonly ITemplateMasterCheckViewQuery templateMasterCheckViewQuery;
        private readonly IGestioneTemplateMasterCheckViewQuery gestioneTemplateMasterCheckViewQuery;

        public TemplateMasterCheckQueryService(DmcApplicationServiceValidator validator,
            ITemplateMasterCheckQuery templateMasterCheckQuery,
            ITemplateMasterCheckViewQuery templateMasterCheckViewQuery,
            IGestioneTemplateMasterCheckViewQuery gestioneTemplateMasterCheckViewQuery)
        {
            this.validator = validator;
            this.templateMasterCheckQuery = templateMasterCheckQuery;
            this.templateMasterCheckViewQuery = templateMasterCheckViewQuery;
            this.gestioneTemplateMasterCheckViewQuery = gestioneTemplateMasterCheckViewQuery;
        }

        /// <summary>
        /// Wraps the Guid in an Identity and returns the query's Maybe unchanged.
        /// </summary>
        public async Task<Maybe<TemplateMasterCheckQueryModel>> TemplateMasterCheck(Guid idTemplate)
        {
            return await templateMasterCheckQuery.FindByIdAsync(Identity.From(idTemplate));
        }

        public async Task<Dictionary<Guid, string>> DropDownTemplateMasterCheckAsync()
        {
            using var context = validator.CreateContext();
            // ForceGetValue on the centre is called only inside IfIsValidAsync, after this lookup
            // has run against the same context.
            var centro = await validator.CentroDaUtenteCorrenteAsync(context);
            return await context.IfIsValidAsync(async () =>
            {
                return await templateMasterCheckViewQuery.DropDownTemplateMasterCheckAsync(centro.ForceGetValue());
            });
        }

        /// <summary>
        /// No validator context is used here, and the parameters reach the query unchanged.
        /// </summary>
        public async Task<PagedQueryResult<ListaTemplateMasterCheckQueryModel>> ListaTemplateMasterCheckAsync(ListaTemplateMasterCheckQueryParameters parameters)
        {
            return await gestioneTemplateMasterCheckViewQuery.ListaTemplateMasterCheckAsync(parameters);
        }
    }
}

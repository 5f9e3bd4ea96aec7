/*
 * Builds vehicle query models for the application layer. The single-vehicle and per-client methods
 * resolve records through the validator, load the client's centre and all fuel types, and combine
 * them with MapAggregateToQueryModel.MapVeicolo inside IfIsValidAsync blocks. If those blocks do
 * not run, the initial Nothing or empty list is returned. The paged list is scoped to the current
 * user's property, and the keys summary goes straight to its query.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

namespace Priberex.DmcPlus.Application.Services.QueryServices
{
    public class VeicoloQueryService : IVeicoloQueryService
    {
        private readonly IVeicoloRepository veicoloRepository;
        private readonly DmcApplicationServiceValidator validator;
        private readonly ICentroRepository centroRepository;
        private readonly IVeicoloQuery veicoloQuery;
        private readonly IVeicoloViewQuery veicoloViewQuery;
        private readonly ITipoAlimentazioneQuery tipoAlimentazioneQuery;

        public VeicoloQueryService(DmcApplicationServiceValidator validator, 
            IVeicoloRepository veicoloRepository, 
            ICentroRepository centroRepository, 
            IVeicoloQuery veicoloQuery, 
            IVeicoloViewQuery veicoloViewQuery,
            ITipoAlimentazioneQuery tipoAlimentazioneQuery)
        {
            this.validator = validator;
            this.veicoloRepository = veicoloRepository;
            this.centroRepository = centroRepository;
            this.veicoloQuery = veicoloQuery;
            this.veicoloViewQuery = veicoloViewQuery;
            this.tipoAlimentazioneQuery = tipoAlimentazioneQuery;
        }

        /// <summary>
        /// Looks up the vehicle with no centre restriction (a Nothing centre), keyed by the id as a
        /// string. The fuel types are loaded before the validity check, so they are fetched even
        /// when the vehicle is not found.
        /// </summary>
        public async Task<Maybe<VeicoloDmcQueryModel>> DatiVeicolo(Guid dmcId)
        {
            Maybe<VeicoloDmcQueryModel> veicoloDmc = new Nothing<VeicoloDmcQueryModel>();

            using var context = validator.CreateContext();
            var veicolo = await validator.FindVeicoloFromContextAsync(context, new Nothing<Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro>(), dmcId.ToString());
            var tipiAlimentazione = await tipoAlimentazioneQuery.GetAllAsync();

            await context.IfIsValidAsync(async () =>
            {
                var vv = veicolo.ForceGetValue();
                using var internalcontext = validator.CreateContext();
                // The client lookup is also unrestricted by centre and is keyed by the vehicle's
                // IdCliente. The nested IfIsValidAsync then wraps the client's ForceGetValue.
                var cliente = await validator.FindClienteFromContextAsync(context, new Nothing<Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro>(), vv.IdCliente.Value.ToString()).ConfigureAwait(false);
                await context.IfIsValidAsync(async () => {
                    var cc = cliente.ForceGetValue();                   
                    var centro = await centroRepository.FindAsync(cc.IdCentro);
                    // The centre comes from the client's IdCentro, not from the vehicle. The
                    // mapped model replaces the initial Nothing.
                    veicoloDmc = MapAggregateToQueryModel.MapVeicolo(centro.ForceGetValue(), vv, cc, tipiAlimentazione).ToMaybe();
                });
            }).ConfigureAwait(false);
            return await Task.FromResult(veicoloDmc).ConfigureAwait(false);            
        }

        /// <summary>
        /// Returns an empty list rather than null when the client cannot be resolved or has no
        /// vehicles.
        /// </summary>
        public async Task<IEnumerable<VeicoloDmcQueryModel>> DatiVeicoliCliente(Guid dmcClienteId)
        {
            var veicoliDmc = new List<VeicoloDmcQueryModel>();

            using var context = validator.CreateContext();
            var cliente = await validator.FindClienteFromContextAsync(context, new Nothing<Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro>(), dmcClienteId.ToString());


            var tipiAlimentazione = await tipoAlimentazioneQuery.GetAllAsync();

            await context.IfIsValidAsync(async () => {

                var cc = cliente.ForceGetValue();
                var centro = await centroRepository.FindAsync(cc.IdCentro);

                // Vehicles are listed by the client's own Id. Each one is mapped with the same
                // centre, client and fuel types, all loaded once before the loop.
                var veicoli = await veicoloQuery.ListaVeicoliClienteAsync(cc.Id);
                foreach (var v in veicoli)
                {
                    veicoliDmc.Add(MapAggregateToQueryModel.MapVeicolo(centro.ForceGetValue(), v, cc, tipiAlimentazione));
                }
            });

            return await Task.FromResult(veicoliDmc);
        }

        public async Task<PagedQueryResult<ListaVeicoliQueryModel>> ListaVeicoliAsync(ListaVeicoliQueryParameters parameters)
        {
            using var context = validator.CreateContext();
            // The current user's property limits the paged results. The query receives it together
            // with the caller's parameters.
            var proprieta = await validator.ProprietaDaUtenteCorrenteAsync(context);
            return await context.IfIsValidAsync(async () =>
            {
                return await veicoloViewQuery.ListaVeicoliAsync(proprieta.ForceGetValue(), parameters);
            });
        }

        /// <summary>
        /// No validator context is used: the Guid is wrapped in an Identity and passed straight to
        /// the query.
        /// </summary>
        public async Task<RiepilogoChiaviQueryModel> ChiaviVeicoloAsync(Guid id)
        {
            return await veicoloQuery.ChiaviVeicoloAsync(Identity.From(id));
        }
    }
}

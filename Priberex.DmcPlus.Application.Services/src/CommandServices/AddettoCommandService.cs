/*
 * Creates and updates staff members (addetti) of the service centre linked to the current user.
 * Both commands follow the same path: open a validation context from the validator, resolve the
 * current user's centre through it, parse the role (and state) codes from the command, then write
 * only inside IfIsValidAsync. Lookups report their problems into the shared context rather than
 * returning early. As a result, the factory, the entity changes and the repository save run only
 * after every check has been recorded.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.Application.Services.Resources;
using Priberex.DmcPlus.CentroServizi.Domain.Factories;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using System.Threading.Tasks;

namespace Priberex.DmcPlus.Application.Services.CommandServices {
    public class AddettoCommandService : IAddettoCommandService {
        private readonly DmcApplicationServiceValidator validator;
        private readonly IAddettoRepository addettoRepository;
        private readonly IAddettoFactory addettoFactory;
        private readonly ICentroRepository centroRepository;

        public AddettoCommandService(
            DmcApplicationServiceValidator validator,
            IAddettoRepository addettoRepository,
            IAddettoFactory addettoFactory,
            ICentroRepository centroRepository)
        {
            this.validator = validator;
            this.addettoRepository = addettoRepository;
            this.addettoFactory = addettoFactory;
            this.centroRepository = centroRepository;
        }

        public async Task CreaAddettoAsync(CreaAddettoCommand command)
        {
            // The using declaration keeps the context alive for the whole method, including the
            // awaited IfIsValidAsync call, and disposes it when the method returns.
            using var context = validator.CreateContext();

            var centro = await validator.CentroDaUtenteCorrenteAsync(context).ConfigureAwait(false);
            // The role code is parsed outside the guarded block, before validity is checked.
            var ruolo = RuoloAddetto.ParseCodice(command.Ruolo);

            // The new addetto is built and saved only when the context reports valid, so
            // ForceGetValue on the centre is reached only after the lookup passed.
            await context.IfIsValidAsync(async () =>
            {
                var nuovoAddetto = addettoFactory.Crea(centro.ForceGetValue(), command.Nome, command.Cognome, ruolo);
                await addettoRepository.SaveAsync(nuovoAddetto).ConfigureAwait(false);
            });
        }

        public async Task ModificaAddettoAsync(ModificaAddettoCommand command)
        {
            using var context = validator.CreateContext();

            var centro = await validator.CentroDaUtenteCorrenteAsync(context).ConfigureAwait(false);
            var ruolo = RuoloAddetto.ParseCodice(command.Ruolo);
            var stato = StatoAddetto.ParseCodice(command.Stato);

            // BindAsync passes the resolved centre into the lookup, so the addetto is searched by
            // command.Id together with that centre, and the lookup's outcome is recorded in the
            // same context.
            var addetto = await centro
                .BindAsync(async c => await validator.AddettoCentroPerIdAsync(context, Identity.From(command.Id), c)
                .ConfigureAwait(false))
                .ConfigureAwait(false);

            await context.IfIsValidAsync(async () =>
            {
                var entity = addetto.ForceGetValue();
                // All four fields are changed in one call on the loaded entity, and that same
                // instance is then saved.
                entity.ModificaDati(command.Nome, command.Cognome, ruolo, stato);
                await addettoRepository.SaveAsync(entity).ConfigureAwait(false);
            });
        }
    }
}

/*
 * Creates, updates and deletes users by turning command data into domain values and saving them
 * through the user repository. Each method opens a validation context from the validator and runs
 * checks that record into it. Only inside the callback given to IfIsValidAsync does it build or
 * change the user and call the repository. Passwords reach the factory or the user only as hashes
 * from the hashing service.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.CentroServizi.Domain.Factories;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Priberex.DmcPlus.CentroServizi.Domain.Services;

namespace Priberex.DmcPlus.Application.Services.CommandServices
{
    public class UtenteCommandService : IUtenteCommandService
    {
        private readonly DmcApplicationServiceValidator validator;
        private readonly IUtenteFactory utenteFactory;
        private readonly IUtenteRepository utenteRepository;
        private readonly IHashingService hashingService;

        public UtenteCommandService(DmcApplicationServiceValidator validator, IUtenteFactory utenteFactory, IUtenteRepository utenteRepository, IHashingService hashingService)
        {
            this.validator = validator;
            this.utenteFactory = utenteFactory;
            this.utenteRepository = utenteRepository;
            this.hashingService = hashingService;
        }

        public async Task CreaUtenteAsync(CreaUtenteCommand command)
        {
            // The using declaration keeps the context alive until the awaited save below has
            // finished, so the checks and the persistence step share one context.
            using var context = validator.CreateContext();
            HashedString? hashedPassword = null;
            var username = Username.Parse(command.Username);
            var email = validator.ValidaEmail(context, command.Email);

            // When ValidaPassword returns false, hashedPassword stays null, and the factory is
            // reached only through the callback below.
            if (validator.ValidaPassword(context, command.Password, command.ConfermaPassword))
            {
                hashedPassword = hashingService.Hash(command.Password);
            }

            var profilo = ProfiloUtente.ParseCodice(command.Profilo);
            // ToList converts every selected centre id before the callback runs; an empty
            // selection gives an empty list.
            var idsCentri = command.IdsCentriSelezionati.Select(Identity.From).ToList();

            await context.IfIsValidAsync(async () =>
            {
                // ForceGetValue unwraps the result returned by ValidaEmail, and it is called only
                // here, after the context checks.
                var utente = utenteFactory.CreaUtente(username, command.Denominazione, hashedPassword, email.ForceGetValue(), profilo, idsCentri);
                await utenteRepository.SaveAsync(utente);
            });
        }

        public async Task ModificaUtenteAsync(ModificaUtenteCommand command)
        {
            using var context = validator.CreateContext();
            var utente = await validator.UtentePerIdAsync(context, Identity.From(command.Id));
            HashedString? hashedPassword = null;
            var username = Username.Parse(command.Username);
            var email = validator.ValidaEmail(context, command.Email);
            // A null, empty or whitespace-only password leaves the stored password unchanged, and
            // ValidaPassword is then not called at all.
            var modificaPassword = !string.IsNullOrWhiteSpace(command.Password);

            if (modificaPassword && validator.ValidaPassword(context, command.Password, command.ConfermaPassword))
            {
                hashedPassword = hashingService.Hash(command.Password);
            }

            var profilo = ProfiloUtente.ParseCodice(command.Profilo);
            var idsCentri = command.IdsCentriSelezionati.Select(Identity.From).ToList();

            await context.IfIsValidAsync(async () =>
            {
                // The user looked up by id is unwrapped only here, after the checks, in the same
                // way as the email.
                var utenteAggiornato = utente.ForceGetValue();
                utenteAggiornato.ModificaDati(username, command.Denominazione, email.ForceGetValue(), profilo, idsCentri, command.Abilitato);

                // hashedPassword is set only when modificaPassword is true and ValidaPassword
                // accepted it, so this call relies on the context stopping the callback when
                // validation failed.
                if (modificaPassword)
                {
                    utenteAggiornato.ModificaPassword(hashedPassword!);
                }

                await utenteRepository.SaveAsync(utenteAggiornato);
            });
        }

        public async Task EliminaUtenteAsync(EliminaUtenteCommand command)
        {
            using var context = validator.CreateContext();
            // An unknown id is recorded in the context (DMCAS-42) and nothing is deleted.
            var utente = await validator.UtentePerIdAsync(context, Identity.From(command.Id));

            await context.IfIsValidAsync(async () =>
            {
                await utenteRepository.RemoveAsync(utente.ForceGetValue());
            });
        }
    }
}

/*
 * Stores and deletes attachments (allegati) whose owner kind is chosen by the command's
 * AggregateType string. For a Cliente or a Veicolo, the owner is resolved through the current
 * user's proprietà. For a SchedaDiLavoro it is resolved through the current user's centre instead.
 * Each branch builds the attachment with the factory and saves it together with its content, but
 * only when the validation context holds no errors. Deletion works by id alone and goes straight
 * to the repository, without a validation context.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.Application.Services.ExportServices;
using Priberex.DmcPlus.Application.Services.Resources;
using Priberex.DmcPlus.CentroServizi.Domain.Factories;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Priberex.ImportExport.Core.Excel;
using System.Threading.Tasks;

namespace Priberex.DmcPlus.Application.Services.CommandServices
{
    public class AllegatoCommandService : IAllegatoCommandService
    {
        private readonly DmcApplicationServiceValidator validator;
        private readonly IAllegatoFactory allegatoFactory;
        private readonly IAllegatoRepository allegatoRepository;

        public AllegatoCommandService(
            DmcApplicationServiceValidator validator,
            IAllegatoFactory allegatoFactory,
            IAllegatoRepository allegatoRepository)
        {
            this.validator = validator;
            this.allegatoFactory = allegatoFactory;
            this.allegatoRepository = allegatoRepository;
        }

        public async Task SalvaAllegatoAsync(SalvaAllegatoCommand command)
        {
            using var context = validator.CreateContext();

            // The match is an exact, case-sensitive string comparison; any other value, including
            // null, falls through to NotSupportedException.
            if (command.AggregateType == "Cliente")
            {
                // The inner await yields the current user's proprietà wrapper; BindAsync then
                // looks the cliente up by AggregateId within it, and the outer await unwraps the
                // result.
                var cliente = await (await validator.ProprietaDaUtenteCorrenteAsync(context))
                    .BindAsync(async p => await validator.ClienteProprietaPerIdAsync(context, Identity.From(command.AggregateId), p));

                await context.IfIsValidAsync(async () =>
                {
                    var allegato = allegatoFactory.Crea(cliente.ForceGetValue(), command.Contenuto, command.NomeFile);
                    // The content is passed to the factory and again to SaveAsync, so the
                    // repository receives the bytes alongside the new record.
                    await allegatoRepository.SaveAsync(allegato, command.Contenuto);
                });
            }
            else if (command.AggregateType == "Veicolo")
            {
                var veicolo = await (await validator.ProprietaDaUtenteCorrenteAsync(context))
                    .BindAsync(async p => await validator.VeicoloProprietaPerIdAsync(context, Identity.From(command.AggregateId), p));

                await context.IfIsValidAsync(async () =>
                {
                    var allegato = allegatoFactory.Crea(veicolo.ForceGetValue(), command.Contenuto, command.NomeFile);
                    await allegatoRepository.SaveAsync(allegato, command.Contenuto);
                });
            }
            else if (command.AggregateType == "SchedaDiLavoro")
            {
                // Work orders are found by id and centre, not by proprietà as clients and vehicles
                // are.
                var schedaDiLavoro = await (await validator.CentroDaUtenteCorrenteAsync(context))
                    .BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(command.AggregateId), c));

                await context.IfIsValidAsync(async () =>
                {
                    var allegato = allegatoFactory.Crea(schedaDiLavoro.ForceGetValue(), command.Contenuto, command.NomeFile);
                    await allegatoRepository.SaveAsync(allegato, command.Contenuto);
                });
            }
            else
            {
                // The context has already been created at this point; the using declaration still
                // disposes it as the exception leaves the method.
                throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Unlike saving, no validation context or current-user lookup is involved; the attachment
        /// is found by id alone.
        /// </summary>
        public async Task EliminaAllegatoAsync(EliminaAllegatoCommand command)
        {
            // Deleting an unknown id does nothing; the repository removes the stored file with the
            // record.
            var allegato = await allegatoRepository.FindAsync(Identity.From(command.Id));

            await allegato.IfHasValueDoAsync(async a => await allegatoRepository.RemoveAsync(a));
        }
    }
}

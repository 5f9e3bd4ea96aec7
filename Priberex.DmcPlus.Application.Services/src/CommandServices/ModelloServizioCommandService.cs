/*
 * Turns service-model commands into domain operations by parsing codes and an optional price from
 * each command, building or changing a service model through the factory or the aggregate, and
 * saving it through the repositories. Operations tied to the current user's centre open a
 * validation context from the validator, run their lookups against it, and perform the write only
 * inside IfIsValidAsync. Global creation, modification and propagation to all centres do not use
 * that context. The per-centre template of service models is either replaced wholesale from a list
 * of commands or extended with a single model.
 */
using System.Collections.Generic;
using System.Linq;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.CentroServizi.Domain.Factories;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

namespace Priberex.DmcPlus.Application.Services.CommandServices
{
    public class ModelloServizioCommandService : IModelloServizioCommandService
    {
        private readonly IModelloServizioRepository modelloServizioRepository;
        private readonly IModelloServizioFactory modelloServizioFactory;
        private readonly ITemplateModelliServiziRepository templateModelliServiziRepository;
        private readonly ICentroRepository centroRepository;
        private readonly DmcApplicationServiceValidator validator;

        public ModelloServizioCommandService(
            IModelloServizioRepository modelloServizioRepository,
            IModelloServizioFactory modelloServizioFactory,
            ITemplateModelliServiziRepository templateModelliServiziRepository,
            ICentroRepository centroRepository,
            DmcApplicationServiceValidator validator)
        {
            this.modelloServizioRepository = modelloServizioRepository;
            this.modelloServizioFactory = modelloServizioFactory;
            this.templateModelliServiziRepository = templateModelliServiziRepository;
            this.centroRepository = centroRepository;
            this.validator = validator;
        }

        /// <summary>
        /// Creates a global service model that is not bound to any centre, picking the factory
        /// method from the parsed category.
        /// </summary>
        public async System.Threading.Tasks.Task CreaModelloServizoAsync(CreaModelloServizioCommand command)
        {
            var categoriaLavoro = CategoriaLavoro.Parse(command.CodiceCategoriaLavoro);
            var codiceServizio = CodiceServizio.Parse(command.Codice);

            // A missing price becomes Nothing<Importo> rather than a zero amount, while a value
            // such as 12.50 becomes a present Maybe holding Importo 12.50.
            var prezzoUnitario = (command.PrezzoUnitario.HasValue ? Importo.From(command.PrezzoUnitario.GetValueOrDefault()).ToMaybe() : new Nothing<Importo>());

            // Only the tyre-service category receives command.CambioStagionale. SMR maintenance
            // and every other category drop that flag.
            var modello = categoriaLavoro == CategoriaLavoro.ServiziPneumatici
                ? modelloServizioFactory.CreaGlobalePerServiziPneumatici(
                    codiceServizio,
                    command.Nome,
                    command.Descrizione,
                    prezzoUnitario,
                    command.CambioStagionale)
                : categoriaLavoro == CategoriaLavoro.ManutenzioneSmr
                    ? modelloServizioFactory.CreaGlobalePerManutenzioneSmr(
                        codiceServizio,
                        command.Nome,
                        command.Descrizione,
                        prezzoUnitario)
                    : modelloServizioFactory.CreaGlobalePerAltro(
                        codiceServizio,
                        command.Nome,
                        command.Descrizione,
                        prezzoUnitario);

            await modelloServizioRepository.SaveAsync(modello);
        }

        /// <summary>
        /// Same category dispatch as the global creation, but the model belongs to the current
        /// user's centre, and nothing is built or saved unless the context stays valid.
        /// </summary>
        public async System.Threading.Tasks.Task CreaModelloServizoCentroCorrenteAsync(CreaModelloServizioCommand command)
        {
            using (var context = validator.CreateContext())
            {
                // The centre comes back as a Maybe and is looked up with the context, so the later
                // IfIsValidAsync check covers this lookup.
                var centroCorrente = await validator.CentroDaUtenteCorrenteAsync(context);

                var categoriaLavoro = CategoriaLavoro.Parse(command.CodiceCategoriaLavoro);
                var codice = CodiceServizio.Parse(command.Codice);

                var prezzoUnitario = (command.PrezzoUnitario.HasValue ? Importo.From(command.PrezzoUnitario.GetValueOrDefault()).ToMaybe() : new Nothing<Importo>());

                await context.IfIsValidAsync(async () =>
                {
                    // ForceGetValue is reached only inside the IfIsValidAsync callback, which is
                    // where this code relies on the centre having been found.
                    var centro = centroCorrente.ForceGetValue();

                    var modello = categoriaLavoro == CategoriaLavoro.ServiziPneumatici
                        ? modelloServizioFactory.CreaPerCentroPerServiziPneumatici(
                            centro,
                            codice,
                            command.Nome,
                            command.Descrizione,
                            prezzoUnitario,
                            command.CambioStagionale)
                        : categoriaLavoro == CategoriaLavoro.ManutenzioneSmr
                            ? modelloServizioFactory.CreaPerCentroPerManutenzioneSmr(
                                centro,
                                codice,
                                command.Nome,
                                command.Descrizione,
                                prezzoUnitario)
                            : modelloServizioFactory.CreaPerCentroPerAltro(
                                centro,
                                codice,
                                command.Nome,
                                command.Descrizione,
                                prezzoUnitario);

                    await modelloServizioRepository.SaveAsync(modello);
                });
            }
        }

        /// <summary>
        /// An unknown id yields Nothing, so nothing is modified or saved. Unlike creation, Modifica
        /// receives the category and CambioStagionale together whatever the category is.
        /// </summary>
        public async System.Threading.Tasks.Task ModificaModelloServizioAsync(ModificaModelloServizioCommand command)
        {
            var modello = await modelloServizioRepository.FindAsync(Identity.From(command.Id));
            var categoriaLavoro = CategoriaLavoro.Parse(command.CodiceCategoriaLavoro);
            var codice = CodiceServizio.Parse(command.Codice);

            var prezzoUnitario = (command.PrezzoUnitario.HasValue ? Importo.From(command.PrezzoUnitario.GetValueOrDefault()).ToMaybe() : new Nothing<Importo>());

            await modello.IfHasValueDoAsync(async m =>
            {
                m.Modifica(categoriaLavoro, codice, command.Nome, command.Descrizione, prezzoUnitario, command.CambioStagionale);
                await modelloServizioRepository.SaveAsync(m);
            });
        }

        public async System.Threading.Tasks.Task EliminaModelloServizioAsync(EliminaModelloServizioCommand command)
        {
            // Deleting an id that does not exist does nothing; the repository's refusal of a model in
            // use is recorded in the context.
            using var context = validator.CreateContext();
            var modello = await modelloServizioRepository.FindAsync(Identity.From(command.Id));
            await context.IfIsValidAsync(() => modello.IfHasValueDoAsync(async m => await modelloServizioRepository.RemoveAsync(m)));
        }

        /// <summary>
        /// Replaces the current centre's template with the models named in the commands, keeps them
        /// in command order, and gives each one the centre price from its own command.
        /// </summary>
        public async System.Threading.Tasks.Task ImpostaModelliServizioUtilizzatiPerCentroCorrenteAsync(IEnumerable<ImpostaModelloServizioUtilizzatoPerCentroCorrenteCommand> commands)
        {
            using (var context = validator.CreateContext())
            {
                var centroCorrente = await validator.CentroDaUtenteCorrenteAsync(context);

                // BindAsync runs the template lookup only when a centre was found, and otherwise
                // the result stays Nothing.
                var templateModelliServizi = await centroCorrente.BindAsync(async c => await validator.TemplateModelliServiziCentroAsync(context, c));

                // Without a centre no models are loaded, and an empty sequence stands in for them.
                var modelliServizio = await centroCorrente.MatchAsync(
                    async c => await validator.ModelliServizioCentroPerIdsAsync(context, c, commands.Select(x => Identity.From(x.Id))),
                    () => Enumerable.Empty<ModelloServizio>()
                );

                await context.IfIsValidAsync(async () =>
                {
                    // Sorts by each model's position in the command id list. For commands with ids
                    // [7, 3], model 7 gets index 0 and model 3 gets index 1, so 7 comes first. The
                    // query is lazy and rebuilds the id list for every model once it is
                    // enumerated.
                    var modelliServizioAggiornati = modelliServizio
                        .OrderBy(x => commands.Select(c => c.Id).ToList().IndexOf(x.Id.Value))
                        .Select(x => ModelloServizioTemplateModelliServizi.FromModello(
                            x,
                            Importo.From(commands.FirstOrDefault(c => c.Id == x.Id.Value).PrezzoUnitarioCentro)
                        ));

                    // ForceGetValue relies on the context being valid, which here follows from the
                    // template lookup done with the context above.
                    var templateModelliServiziDefinito = templateModelliServizi.ForceGetValue();
                    templateModelliServiziDefinito.ImpostaTemplateModelliServizi(modelliServizioAggiornati);

                    await templateModelliServiziRepository.SaveAsync(templateModelliServiziDefinito);
                });
            }
        }

        /// <summary>
        /// Adds one model to the template of every active centre. An unknown model id returns
        /// before any centre is read, and active centres with no template are skipped.
        /// </summary>
        public async System.Threading.Tasks.Task UtilizzaModelloServizioTuttiCentriAsync(UtilizzaModelloServizioTuttiCentriCommand command)
        {
            var centri = await centroRepository.CentriAttiviAsync();
            var modelloServizio = await modelloServizioRepository.FindAsync(Identity.From(command.Id));

            if (modelloServizio is Nothing<ModelloServizio>) { return; }

            foreach (var centro in centri)
            {
                var templateModelliServizi = await templateModelliServiziRepository.FindPerCentroAsync(centro);

                if (!(templateModelliServizi is Nothing<TemplateModelliServizi>))
                {
                    var templateModelliServiziPerCentro = templateModelliServizi.ForceGetValue();
                    templateModelliServiziPerCentro.AggiungiModelloServizioSeNonPresente(modelloServizio.ForceGetValue());

                    // Saves are awaited one centre at a time inside the loop, so an exception
                    // partway through stops the loop after the earlier centres' saves have already
                    // run.
                    await templateModelliServiziRepository.SaveAsync(templateModelliServiziPerCentro);
                }
            }
        }
    }
}

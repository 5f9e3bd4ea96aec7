/*
 * Runs the commands on master check templates, each in its own validation context taken from the
 * validator. Most methods follow the same order: they parse the inputs and resolve the template or
 * the current user's centre through the validator with that context, and only then do they change
 * and save inside context.IfIsValidAsync. The lookups and the writes share the context, so a write
 * never starts from a lookup result that the context has flagged.
 * UtilizzaTemplateMasterPerTuttiCentriAsync is the exception: it works on the repositories
 * directly and ends silently when the template is unknown.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.CentroServizi.Domain.Factories;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

namespace Priberex.DmcPlus.Application.Services.CommandServices;

/// <summary>
/// Creates, edits, clones and deletes master check templates, sets the check models they use and
/// makes a template usable by every centre.
/// </summary>
public class TemplateMasterCheckCommandService : ITemplateMasterCheckCommandService
{
    /// <summary>
    /// Opens the validation context of each command and resolves ids into aggregates against that
    /// context; the writes wait until the context is valid.
    /// </summary>
    private readonly DmcApplicationServiceValidator validator;
    private readonly ITemplateMasterCheckRepository templateMasterCheckRepository;
    private readonly ITemplateMasterCheckFactory templateMasterCheckFactory;
    private readonly IModelloControlloMasterCheckRepository modelloControlloMasterCheckRepository;
    private readonly IConfigurazioneCentroRepository configurazioneCentroRepository;
    private readonly ICentroRepository centroRepository;

    public TemplateMasterCheckCommandService(DmcApplicationServiceValidator validator,
        ITemplateMasterCheckRepository templateMasterCheckRepository,
        ITemplateMasterCheckFactory templateMasterCheckFactory,
        IModelloControlloMasterCheckRepository modelloControlloMasterCheckRepository,
        IConfigurazioneCentroRepository configurazioneCentroRepository,
        ICentroRepository centroRepository)
    {
        this.validator = validator;
        this.templateMasterCheckRepository = templateMasterCheckRepository;
        this.templateMasterCheckFactory = templateMasterCheckFactory;
        this.modelloControlloMasterCheckRepository = modelloControlloMasterCheckRepository;
        this.configurazioneCentroRepository = configurazioneCentroRepository;
        this.centroRepository = centroRepository;
    }

    /// <summary>
    /// Builds a template bound to the current user's centre, or a global one with no centre, as
    /// SpecificoPerCentro says, and saves it.
    /// </summary>
    public async Task CreaTemplateMasterCheckAsync(CreaTemplateMasterCheckCommand command)
    {
        using var context = validator.CreateContext();

        // The centre is looked up only for a centre-specific template; a general one belongs to
        // no centre.
        Maybe<Centro> centro = command.SpecificoPerCentro
            ? await validator.CentroDaUtenteCorrenteAsync(context)
            : new Nothing<Centro>();

        // The code is parsed before the validity check, so it is ready for the factory whichever
        // branch runs.
        var codice = CodiceTemplateMasterCheck.Parse(command.Codice);

        await context.IfIsValidAsync(async () =>
        {
            // The same flag picks the factory method. In the centre branch, ForceGetValue reads
            // the centre found by the lookup above, which the context has already accepted; in the
            // global branch the Nothing is never read.
            var templateMasterCheck = command.SpecificoPerCentro
                ? templateMasterCheckFactory.CreaPerCentro(centro.ForceGetValue(), codice, command.Nome)
                : templateMasterCheckFactory.CreaGlobale(codice, command.Nome);

            await templateMasterCheckRepository.SaveAsync(templateMasterCheck);
        });
    }

    public async Task ModificaTemplateMasterCheckAsync(ModificaTemplateMasterCheckCommand command)
    {
        using var context = validator.CreateContext();

        // The lookup records a missing template in the context, so the edit below runs only when
        // the template was found.
        var templateMasterCheck = await validator.TemplateMasterCheckDaIdAsync(context, Identity.From(command.Id));
        var codice = CodiceTemplateMasterCheck.Parse(command.Codice);
        // The state arrives as a code and is turned into the state value by ParseCodice.
        var stato = StatoTemplateMasterCheck.ParseCodice(command.CodiceStato);

        await context.IfIsValidAsync(async () =>
        {
            var template = templateMasterCheck.ForceGetValue();
            // A missing list of fuel types clears the associations, like an empty one.
            template.Modifica(codice, command.Nome, stato,
                (command.IdsTipiAlimentazioneAssociati ?? new List<Guid>()).Select(Identity.From));

            await templateMasterCheckRepository.SaveAsync(template);
        });
    }

    public async Task EliminaTemplateMasterCheckAsync(EliminaTemplateMasterCheckCommand command)
    {
        using var context = validator.CreateContext();

        var templateMasterCheck = await validator.TemplateMasterCheckDaIdAsync(context, Identity.From(command.Id));

        // The repository checks that nothing still uses the template; its refusal is recorded in
        // the context.
        await context.IfIsValidAsync(async () =>
        {
            await templateMasterCheckRepository.RemoveAsync(templateMasterCheck.ForceGetValue());
        });
    }

    /// <summary>
    /// Builds the template's new list of controls from the command, carrying each entry's Ordine
    /// and Obbligatorio over unchanged. For example, three entries with one unknown id give two
    /// controls, and they keep the orders sent even if there is now a gap.
    /// </summary>
    public async Task ImpostaModelliControlliUtilizzatiAsync(ImpostaModelliControlliUtilizzatiTemplateMasterCheckCommand command)
    {
        using var context = validator.CreateContext();

        var templateMasterCheck = await validator.TemplateMasterCheckDaIdAsync(context, Identity.From(command.IdTemplateMasterCheck));

        await context.IfIsValidAsync(async () =>
        {
            var controlli = new List<ModelloControlloTemplateMasterCheck>();

            // The list is replaced as a whole; an id with no check model is left out.
            foreach (var modelloControllo in command.ModelliControlli)
            {
                // One repository query per entry, run one after another in command order.
                var modello = await modelloControlloMasterCheckRepository.FindAsync(Identity.From(modelloControllo.Id));

                modello.IfHasValueDo(m => controlli.Add(
                    ModelloControlloTemplateMasterCheck.ControlloDaModello(m, modelloControllo.Ordine, modelloControllo.Obbligatorio)));
            }

            var template = templateMasterCheck.ForceGetValue();
            // The whole list built above goes in at once, so a control left out of the command
            // disappears from the template.
            template.ImpostaControlli(controlli);

            await templateMasterCheckRepository.SaveAsync(template);
        });
    }

    /// <summary>
    /// Works like creation, but the new template is copied from an original that the validator must
    /// find first. Code and name come from the command, and the centre or global choice works the
    /// same way.
    /// </summary>
    public async Task ClonaTemplateMasterCheckAsync(ClonaTemplateMasterCheckCommand command)
    {
        using var context = validator.CreateContext();

        // The original is looked up before the centre, so both lookups write their outcome into
        // the same context before the clone is built.
        var templateMasterCheckOriginale = await validator.TemplateMasterCheckDaIdAsync(context, Identity.From(command.IdTemplateMasterCheckOriginale));

        Maybe<Centro> centro = command.SpecificoPerCentro
            ? await validator.CentroDaUtenteCorrenteAsync(context)
            : new Nothing<Centro>();

        var codice = CodiceTemplateMasterCheck.Parse(command.Codice);

        await context.IfIsValidAsync(async () =>
        {
            var originale = templateMasterCheckOriginale.ForceGetValue();

            var clone = command.SpecificoPerCentro
                ? templateMasterCheckFactory.ClonaPerCentro(centro.ForceGetValue(), originale, codice, command.Nome)
                : templateMasterCheckFactory.ClonaGlobale(originale, codice, command.Nome);

            await templateMasterCheckRepository.SaveAsync(clone);
        });
    }

    /// <summary>
    /// Adds the template to the templates used by every active centre, skipping centres that
    /// already use it.
    /// </summary>
    public async Task UtilizzaTemplateMasterPerTuttiCentriAsync(UtilizzaTemplateMasterCheckPerTuttiCentriCommand command)
    {
        // No validation context is used here: an unknown id leads to the early return below, with
        // no error and no change.
        var templateMasterCheck = await templateMasterCheckRepository.FindAsync(Identity.From(command.IdTemplateMasterCheck));

        if (templateMasterCheck is Nothing<TemplateMasterCheck>) { return; }

        // Only the centres returned as active are visited.
        var centri = await centroRepository.CentriAttiviAsync();

        foreach (var centro in centri)
        {
            var configurazioneCentro = await configurazioneCentroRepository.ConfigurazioneCentroAsync(centro);

            // Centres without a configuration are skipped rather than given a new one; each centre
            // is saved separately.
            await configurazioneCentro.IfHasValueDoAsync(async cc =>
            {
                // ForceGetValue cannot meet Nothing here, because of the return after the lookup.
                cc.UtilizzaTemplateMasterCheckPerCentro(templateMasterCheck.ForceGetValue());
                await configurazioneCentroRepository.SaveAsync(cc);
            });
        }
    }
}

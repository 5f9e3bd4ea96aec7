/*
 * Maintains FAQ entries and records which service centre has read which FAQ. Create, edit and
 * delete work directly on the FAQ repository, first turning the command's links, category Ids and
 * nullable dates into domain values. CreaLetturaFaqAsync uses a validation context for the current
 * user's centre and creates a read record only when none exists yet for that centre and FAQ.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.CentroServizi.Domain.Factories;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

namespace Priberex.DmcPlus.Application.Services.CommandServices;

public class FaqCommandService : IFaqCommandService
{
    private readonly IFaqRepository faqRepository;
    private readonly IFaqFactory faqFactory;
    private readonly ILetturaFaqRepository letturaFaqRepository;
    private readonly ILetturaFaqFactory letturaFaqFactory;
    private readonly DmcApplicationServiceValidator validator;

    public FaqCommandService(
        IFaqRepository faqRepository,
        IFaqFactory faqFactory,
        ILetturaFaqRepository letturaFaqRepository,
        ILetturaFaqFactory letturaFaqFactory,
        DmcApplicationServiceValidator validator)
    {
        this.faqRepository = faqRepository;
        this.faqFactory = faqFactory;
        this.letturaFaqRepository = letturaFaqRepository;
        this.letturaFaqFactory = letturaFaqFactory;
        this.validator = validator;
    }

    public async Task CreaFaqAsync(CreaFaqCommand command)
    {
        // links is a deferred LINQ query, so AbsoluteUrl.Parse runs for each entry only when the
        // factory enumerates it.
        var links = command.Links.Select(x => new Link(AbsoluteUrl.Parse(x.AbsoluteUrl), x.Descrizione));

        // The optional publication dates become maybe-values through ToMaybe, and category Ids are
        // wrapped with Identity.From before they reach the factory.
        var faq = this.faqFactory.Crea(command.Titolo, command.Testo, command.Data,
            command.DataInizioPubblicazione.ToMaybe(), command.DataFinePubblicazione.ToMaybe(),
            command.IdsCategorie.Select(Identity.From), links, command.ContieneVideo);

        await this.faqRepository.SaveAsync(faq);
    }

    public async Task ModificaFaqAsync(ModificaFaqCommand command)
    {
        var links = command.Links.Select(x => new Link(AbsoluteUrl.Parse(x.AbsoluteUrl), x.Descrizione));

        // A missing FAQ makes the edit a no-op; otherwise the converted data is passed to
        // ModificaDati and the FAQ is saved.
        await (await this.faqRepository.FindAsync(Identity.From(command.Id)))
            .IfHasValueDoAsync(async x =>
            {
                x.ModificaDati(command.Titolo, command.Testo, command.Data, command.DataInizioPubblicazione.ToMaybe(),
                    command.DataFinePubblicazione.ToMaybe(), command.IdsCategorie.Select(Identity.From),
                    links,
                    command.ContieneVideo);
                await this.faqRepository.SaveAsync(x);
            });
    }

    /// <summary>
    /// Deletion likewise does nothing when the Id is not found.
    /// </summary>
    public async Task EliminaFaqAsync(EliminaFaqCommand command) =>
        await (await this.faqRepository.FindAsync(Identity.From(command.Id))).IfHasValueDoAsync(async x =>
        {
            await faqRepository.RemoveAsync(x);
        });

    public async Task CreaLetturaFaqAsync(CreaLetturaFaqCommand command)
    {
        using var context = this.validator.CreateContext();

        var centro = await this.validator.CentroDaUtenteCorrenteAsync(context);
        // The FAQ is looked up without the context, so a missing FAQ only skips the inner block
        // rather than affecting validation.
        var faq = await this.faqRepository.FindAsync(Identity.From(command.IdFaq));

        await context.IfIsValidAsync(async () =>
        {
            await faq.IfHasValueDoAsync(async f =>
            {
                // Repeated calls for the same centre and FAQ leave one record: a new one is
                // created and saved only when FindByCentroFaqAsync finds none.
                await (await this.letturaFaqRepository.FindByCentroFaqAsync(centro.ForceGetValue(), f))
                    .IfHasNotValueDoAsync(async () =>
                    {
                        var letturaFaq = this.letturaFaqFactory.Crea(centro.ForceGetValue(), f);
                        await this.letturaFaqRepository.SaveAsync(letturaFaq);
                    });
            });
        });
    }
}

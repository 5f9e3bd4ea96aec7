/*
 * Handles the create, modify and delete commands for FAQ categories. Command strings are turned
 * into domain values, the factory builds new categories and the repository stores or removes them.
 * The background and text colours are parsed with ColoreEsadecimale.Parse before any repository
 * call, so a parse that throws leaves nothing saved. Modify and delete first look the category up
 * by id, and they act only through IfHasValueDoAsync on that result, so an unknown id is not
 * reported back by these methods.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.CentroServizi.Domain.Factories;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

namespace Priberex.DmcPlus.Application.Services.CommandServices;

public class CategoriaFaqCommandService : ICategoriaFaqCommandService
{
    private readonly ICategoriaFaqRepository categoriaFaqRepository;
    private readonly ICategoriaFaqFactory categoriaFaqFactory;

    public CategoriaFaqCommandService(ICategoriaFaqRepository categoriaFaqRepository, ICategoriaFaqFactory categoriaFaqFactory)
    {
        this.categoriaFaqRepository = categoriaFaqRepository;
        this.categoriaFaqFactory = categoriaFaqFactory;
    }

    public async Task CreaCategoriaFaqAsync(CreaCategoriaFaqCommand command)
    {
        // Both colours are parsed before Crea, so the factory always receives ColoreEsadecimale
        // values rather than raw strings.
        var categoriaFaq = this.categoriaFaqFactory.Crea(command.Nome, ColoreEsadecimale.Parse(command.ColoreSfondo), ColoreEsadecimale.Parse(command.ColoreTesto));
        await this.categoriaFaqRepository.SaveAsync(categoriaFaq);
    }

    public async Task ModificaCategoriaFaqAsync(ModificaCategoriaFaqCommand command)
    {
        // The inner await resolves the lookup and the outer await waits for the conditional save.
        await (await this.categoriaFaqRepository.FindAsync(Identity.From(command.Id)))
            .IfHasValueDoAsync(async x =>
            {
                x.ModificaDati(command.Nome, ColoreEsadecimale.Parse(command.ColoreSfondo), ColoreEsadecimale.Parse(command.ColoreTesto));
                // ModificaDati changes the loaded instance in place, and saving that same instance
                // persists the change.
                await this.categoriaFaqRepository.SaveAsync(x);
            });
    }

    public async Task EliminaCategoriaFaqAsync(EliminaCategoriaFaqCommand command)
    {
        await (await this.categoriaFaqRepository.FindAsync(Identity.From(command.Id)))
            .IfHasValueDoAsync(async x =>
            {
                // Removal goes through the same lookup as modify, so an id with no match removes
                // nothing.
                await this.categoriaFaqRepository.RemoveAsync(x);
            });
    }
}

/*
 * Handles the create and update commands for Ponte aggregates that belong to the current user's
 * Centro. Each method opens a validation context from the validator and resolves the Centro
 * through that context. For updates it also resolves the Ponte within that Centro, so any lookup
 * outcome is recorded there. The method then builds or edits the aggregate and saves it inside
 * IfIsValidAsync on the same context.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.CentroServizi.Domain.Factories;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

namespace Priberex.DmcPlus.Application.Services.CommandServices;

public class PonteCommandService : IPonteCommandService
{
    private readonly DmcApplicationServiceValidator validator;
    private readonly IPonteRepository ponteRepository;
    private readonly IPonteFactory ponteFactory;
    private readonly ICentroRepository centroRepository;

    public PonteCommandService(
        DmcApplicationServiceValidator validator,
        IPonteRepository ponteRepository,
        IPonteFactory ponteFactory,
        ICentroRepository centroRepository)
    {
        this.validator = validator;
        this.ponteRepository = ponteRepository;
        this.ponteFactory = ponteFactory;
        this.centroRepository = centroRepository;
    }

    public async Task CreaPonteAsync(CreaPonteCommand command)
    {
        // The context is disposed when the method returns. Every lookup below must use this same
        // instance so that IfIsValidAsync sees their outcome.
        using var context = this.validator.CreateContext();
        Maybe<Centro> centro = await this.validator.CentroDaUtenteCorrenteAsync(context).ConfigureAwait(false);
        await context.IfIsValidAsync(async () =>
        {
            // ForceGetValue is reached only inside this callback, after
            // CentroDaUtenteCorrenteAsync has already reported into the same context.
            var ponte = this.ponteFactory.Crea(centro.ForceGetValue(), command.Nome);
            await this.ponteRepository.SaveAsync(ponte).ConfigureAwait(false);
        });
    }

    public async Task ModificaPonteAsync(ModificaPonteCommand command)
    {
        using var context = this.validator.CreateContext();
        Maybe<Centro> centro = await this.validator.CentroDaUtenteCorrenteAsync(context).ConfigureAwait(false);
        // The status code is parsed before any lookup, so ParseCodice runs even when no Centro is
        // found.
        StatoPonte stato = StatoPonte.ParseCodice(command.Stato);
        // BindAsync runs the Ponte lookup only when a Centro was found. Passing that Centro lets
        // PonteCentroPerIdAsync match the Id against it rather than looking the Id up on its own.
        Maybe<Ponte> ponte = await centro.BindAsync(async c =>
        {
            return await this.validator.PonteCentroPerIdAsync(context, Identity.From(command.Id), c).ConfigureAwait(false);
        }).ConfigureAwait(false);
        await context.IfIsValidAsync(async () =>
        {
            var ponteDaModificare = ponte.ForceGetValue();
            // Name and status are changed together on the loaded aggregate, which is then saved
            // whole.
            ponteDaModificare.ModificaDati(command.Nome, stato);
            await this.ponteRepository.SaveAsync(ponteDaModificare).ConfigureAwait(false);
        });
    }
}

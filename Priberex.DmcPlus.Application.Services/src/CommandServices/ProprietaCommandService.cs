/*
 * Handles the create and update commands for Proprieta aggregates. Both methods open a validation
 * context and parse the code, company name and VAT number from the command's strings into value
 * objects. They then build or edit the aggregate and save it inside IfIsValidAsync. The update
 * also loads the existing Proprieta by Id through the validator, in the same context, before that
 * guarded step. Unlike the Ponte commands, no Centro is resolved here.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.CentroServizi.Domain.Factories;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

namespace Priberex.DmcPlus.Application.Services.CommandServices;

public class ProprietaCommandService : IProprietaCommandService
{
    private readonly DmcApplicationServiceValidator validator;
    private readonly IProprietaRepository proprietaRepository;
    private readonly IProprietaFactory proprietaFactory;
    private readonly ICentroRepository centroRepository;


    public ProprietaCommandService(
        DmcApplicationServiceValidator validator,
        IProprietaRepository proprietaRepository,
        IProprietaFactory proprietaFactory,
        ICentroRepository centroRepository)
    {
        this.validator = validator;
        this.proprietaRepository = proprietaRepository;
        this.proprietaFactory = proprietaFactory;
        this.centroRepository = centroRepository;
    }

    public async Task CreaProprietaAsync(CreaProprietaCommand command)
    {
        using var context = this.validator.CreateContext();
        // The three values are parsed outside the guarded callback, so they are built before the
        // context is checked. The factory then receives them already typed.
        CodiceProprieta codice = CodiceProprieta.Parse(command.CodiceProprieta);
        RagioneSociale ragioneSociale = RagioneSociale.Parse(command.RagioneSociale);
        PartitaIva partitaIva = PartitaIva.Parse(command.PartitaIva);

        await context.IfIsValidAsync(async () =>
        {
            var proprieta = this.proprietaFactory.Crea(codice, ragioneSociale, partitaIva);
            await this.proprietaRepository.SaveAsync(proprieta).ConfigureAwait(false);
        });
    }

    public async Task ModificaProprietaAsync(ModificaProprietaCommand command)
    {
        // This context is disposed at method end and must be shared with ProprietaPerIdAsync so
        // the guard below sees the lookup result.
        using var context = this.validator.CreateContext();
        CodiceProprieta codice = CodiceProprieta.Parse(command.CodiceProprieta);
        RagioneSociale ragioneSociale = RagioneSociale.Parse(command.RagioneSociale);
        PartitaIva partitaIva = PartitaIva.Parse(command.PartitaIva);
        // The lookup is by Id alone, with no Centro scoping, and its outcome is recorded in the
        // same context.
        Maybe<Proprieta> proprieta = await this.validator.ProprietaPerIdAsync(context, Identity.From(command.Id));

        await context.IfIsValidAsync(async () =>
        {
            // ForceGetValue is called only inside the callback, after the lookup has reported into
            // the context.
            var proprietaDaModificare = proprieta.ForceGetValue();
            // All three fields are replaced together, even if only one of them changed in the
            // command.
            proprietaDaModificare.ModificaDati(codice, ragioneSociale, partitaIva);
            await this.proprietaRepository.SaveAsync(proprietaDaModificare);
        });
    }
}

/*
 * Creates and modifies service centres. Each method opens a validation context, resolves the
 * referenced property through the validator, and for a modify also resolves the existing centre.
 * It then parses the command fields into value objects. The factory call or ModificaDati and the
 * save run only inside context.IfIsValidAsync. Optional text fields that are null or whitespace
 * become Nothing, so a blank entry is stored as absent rather than as an empty value.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.CentroServizi.Domain.Factories;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

namespace Priberex.DmcPlus.Application.Services.CommandServices;

public class CentroCommandService : ICentroCommandService
{
    private readonly DmcApplicationServiceValidator validator;
    private readonly ICentroFactory centroFactory;
    private readonly ICentroRepository centroRepository;

    public CentroCommandService(DmcApplicationServiceValidator validator, ICentroFactory centroFactory, ICentroRepository centroRepository)
    {
        this.validator = validator;
        this.centroFactory = centroFactory;
        this.centroRepository = centroRepository;
    }

    public async Task CreaCentroAsync(CreaCentroCommand command)
    {
        // The context is created before the lookups that receive it and is disposed when the
        // method returns, after the awaited save.
        using var context = this.validator.CreateContext();
        // The lookup receives the context, and the save below is gated on that same context
        // instead of on this result alone.
        var proprieta = await this.validator.ProprietaPerCodiceAsync(context, CodiceProprieta.Parse(command.CodiceProprieta));
        var codiceCentro = CodiceCentro.Parse(command.CodiceCentro);
        var nomeCentro = NomeCentro.Parse(command.NomeCentro);
        // For example, NomeBreveCentro "  " gives Nothing, while "Centro A" gives a Maybe holding
        // "Centro A". The same rule is applied to the Google review text, the review link and the
        // SMS account.
        var nomeBreveCentro = string.IsNullOrWhiteSpace(command.NomeBreveCentro) ? new Nothing<string?>() : command.NomeBreveCentro.ToMaybe();
        var email = Email.Parse(command.Email);
        var recapito = new Recapito(command.Indirizzo, command.NumeroCivico, Cap.Parse(command.Cap), command.Localita, command.Comune, command.Provincia, command.Nazione);
        var testoIntroduttivoRecensioniGoogle = string.IsNullOrWhiteSpace(command.TestoIntroduttivoRecensioniGoogle) ? new Nothing<string?>() : command.TestoIntroduttivoRecensioniGoogle.ToMaybe();
        var linkRecensioniGoogle = string.IsNullOrWhiteSpace(command.LinkRecensioniGoogle) ? new Nothing<string?>() : command.LinkRecensioniGoogle.ToMaybe();
        var accountSms = string.IsNullOrWhiteSpace(command.AccountSms) ? new Nothing<string?>() : command.AccountSms.ToMaybe();
        
        await context.IfIsValidAsync(async () =>
        {
            // NomeErp and Telefono are wrapped with ToMaybe directly and skip the whitespace check
            // used for the other optional fields.
            var centro = this.centroFactory.Crea(proprieta, codiceCentro, nomeCentro, nomeBreveCentro, recapito, command.NomeErp.ToMaybe(), email, command.Telefono.ToMaybe(), command.UsaVersioneLight, testoIntroduttivoRecensioniGoogle,
                linkRecensioniGoogle, accountSms);
            // ConfigureAwait(false) lets the continuation run without the captured synchronization
            // context, since nothing follows the save.
            await this.centroRepository.SaveAsync(centro).ConfigureAwait(false);
        });

    }

    public async Task ModificaCentroAsync(ModificaCentroCommand command)
    {
        using var context = this.validator.CreateContext();
        // The existing centre is fetched through the validator with the shared context, so the
        // validity check below covers this lookup.
        var centro = await this.validator.CentroPerIdAsync(context, Identity.From(command.Id));
        var proprieta = await this.validator.ProprietaPerCodiceAsync(context, CodiceProprieta.Parse(command.CodiceProprieta));
        var codiceCentro = CodiceCentro.Parse(command.CodiceCentro);
        var nomeCentro = NomeCentro.Parse(command.NomeCentro);
        var nomeBreveCentro = string.IsNullOrWhiteSpace(command.NomeBreveCentro) ? new Nothing<string?>() : command.NomeBreveCentro.ToMaybe();
        var recapito = new Recapito(command.Indirizzo, command.NumeroCivico, Cap.Parse(command.Cap), command.Localita, command.Comune, command.Provincia, command.Nazione);
        var email = Email.Parse(command.Email);
        var testoIntroduttivoRecensioniGoogle = string.IsNullOrWhiteSpace(command.TestoIntroduttivoRecensioniGoogle) ? new Nothing<string?>() : command.TestoIntroduttivoRecensioniGoogle.ToMaybe();
        var linkRecensioniGoogle = string.IsNullOrWhiteSpace(command.LinkRecensioniGoogle) ? new Nothing<string?>() : command.LinkRecensioniGoogle.ToMaybe();
        var accountSms = string.IsNullOrWhiteSpace(command.AccountSms) ? new Nothing<string?>() : command.AccountSms.ToMaybe();
        
        await context.IfIsValidAsync(async () =>
        {
            // The centre is unwrapped only in this branch, after the context has been checked as
            // valid.
            var centroUnwrapped = centro.ForceGetValue();
            // ModificaDati takes the same argument set as the factory's Crea, so every field is
            // rewritten from the command.
            centroUnwrapped.ModificaDati(proprieta, codiceCentro, nomeCentro, nomeBreveCentro, recapito, command.NomeErp.ToMaybe(), email, 
                command.Telefono.ToMaybe(), command.UsaVersioneLight, testoIntroduttivoRecensioniGoogle, linkRecensioniGoogle, accountSms);
            // The modified existing instance is saved, and no new centre is created.
            await this.centroRepository.SaveAsync(centroUnwrapped);
        });
    }
}

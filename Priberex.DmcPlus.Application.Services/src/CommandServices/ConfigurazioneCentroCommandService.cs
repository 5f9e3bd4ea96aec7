/*
 * Applies changes to a service centre's configuration aggregate. Each method opens a validation
 * context from the injected validator and resolves the master-check template and the
 * configuration. Only inside context.IfIsValidAsync does it change the aggregate and save it
 * through the repository. ModificaConfigurazioneAsync finds the configuration by the command's Id,
 * while CommutaUtilizzoTemplateMasterCheckPerCentroCorrenteAsync reaches it through the current
 * user's centre.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

namespace Priberex.DmcPlus.Application.Services.CommandServices;

public class ConfigurazioneCentroCommandService : IConfigurazioneCentroCommandService
{
    private readonly DmcApplicationServiceValidator validator;
    private readonly IConfigurazioneCentroRepository configurazioneCentroRepository;

    public ConfigurazioneCentroCommandService(
        DmcApplicationServiceValidator validator,
        IConfigurazioneCentroRepository configurazioneCentroRepository)
    {
        this.validator = validator;
        this.configurazioneCentroRepository = configurazioneCentroRepository;
    }

    public async Task ModificaConfigurazioneAsync(ModificaConfigurazioneCentroCommand command)
    {
        // The context is disposed when the method ends; the validator lookups below receive it,
        // and IfIsValidAsync decides whether the change block runs.
        using var context = this.validator.CreateContext();

        var configurazioneCentro =
            await this.configurazioneCentroRepository.FindAsync(Identity.From(command.Id));

        // The template lookup is chained onto the found configuration through BindAsync, so its
        // result is itself a maybe-value, unwrapped later with ForceGetValue.
        var templateMasterCheck =
            await configurazioneCentro.BindAsync(
                async cc => await this.validator.TemplateMasterCheckDaIdAsync(context,
                    Identity.From(command.IdTemplateMasterCheck)));

        await context.IfIsValidAsync(async () =>
        {
            // General settings are applied first, then the SMS notification list, and a single
            // SaveAsync persists both.
            var c = configurazioneCentro.ForceGetValue();
            c.Modifica(templateMasterCheck.ForceGetValue(), command.NumeroGiorniPassati, command.NumeroGiorniFuturi,
                command.PermettiAssegnazioneLavoriAccettatori, command.NascondiPrezziNelMasterCheck,
                command.AbilitaGenerazioneProblemiVersioneLight, command.CompilazioneAutomaticaKilometriPercorrenzaAnnui,
                command.CompilazioneAutomaticaRichiamiPerLeInversioni, command.InvertiOrdinamentoSchedeInConsegna,
                command.InvertiOrdinamentoSchedeTerminate, command.ProponiTemplateMasterCheckInBaseAlTipoAlimentazione,
                command.SpostaSchedeInStatoDaFareAutomaticamente, command.SpostaSchedeInStatoTerminatoAutomaticamente,
                command.ApriMasterCheckDopoSpostamentoInVeicoliDaFare,
                command.MostraOpzioneNelMasterCheckPerSpostamentoVeicoliInSvolgimento);
            // Each command entry becomes a ConfigurazioneNotificaSms whose type code is converted
            // by TipoNotificaSms.ParseCodice; the aggregate receives the whole sequence as its
            // notification set.
            c.ImpostaConfigurazioniNotificheSms(
                command.ConfigurazioniNotificheSms.Select(x => new ConfigurazioneNotificaSms(
                    TipoNotificaSms.ParseCodice(x.CodiceTipoNotifica), x.Testo, x.InvioAutomatico,
                    x.MinutiRitardoInvio, x.OraInizioInvioNotifiche, x.OraFineInvioNotifiche)));

            await this.configurazioneCentroRepository.SaveAsync(c);
        });
    }

    public async Task CommutaUtilizzoTemplateMasterCheckPerCentroCorrenteAsync(
        CommutaUtilizzoTemplateMasterCheckPerCentroCommand command)
    {
        using var context = this.validator.CreateContext();

        var templateMasterCheck =
            await this.validator.TemplateMasterCheckDaIdAsync(context,
                Identity.From(command.IdTemplateMasterCheck));

        // The command carries no configuration Id here: the centre found for the current user is
        // bound to the validator's configuration lookup.
        var configurazioneCentro =
            await (await this.validator.CentroDaUtenteCorrenteAsync(context)).BindAsync(
                async c => await this.validator.ConfigurazioneCentroAsync(context, c));

        await context.IfIsValidAsync(async () =>
        {
            // Only the Id of the validated configuration is used; the aggregate that is changed
            // and saved is loaded again from the repository.
            var cc = (await this.configurazioneCentroRepository
                    .FindAsync(configurazioneCentro.ForceGetValue().Id))
                .ForceGetValue();
            cc.CommutaUtilizzoTemplateMasterCheckPerCentro(templateMasterCheck.ForceGetValue());

            await this.configurazioneCentroRepository.SaveAsync(cc);
        });
    }
}

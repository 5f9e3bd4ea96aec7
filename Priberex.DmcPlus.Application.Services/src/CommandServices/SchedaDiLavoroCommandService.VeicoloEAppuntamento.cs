/*
 * Handles commands that change a work sheet's vehicle, appointment, vehicle inspection or list
 * placement. Each method opens a validation context and runs every lookup through the validator
 * with that context: the current user's centre, and for a vehicle change also the property,
 * vehicle, customer and default template. It also looks up the target sheet within the centre and
 * the current staff member. Dependent lookups are chained on earlier results with BindAsync or
 * CombineAsync. Unwrapping with ForceGetValue, changing the sheet and saving it through the
 * repository happen only inside the callback given to IfIsValidAsync, after every lookup has run.
 */
using System.Linq;
using System.Threading.Tasks;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using NodaTime;

namespace Priberex.DmcPlus.Application.Services.CommandServices;

public partial class SchedaDiLavoroCommandService : ISchedaDiLavoroCommandService
{
    public async Task CambiaVeicoloSchedaDiLavoroAsync(CambiaVeicoloSchedaDiLavoroCommand command)
    {
        // The context is disposed when the method returns, which is after the awaited save inside
        // IfIsValidAsync.
        using var context = this.validator.CreateContext();

        var centro = await this.validator.CentroDaUtenteCorrenteAsync(context);

        var proprieta = await this.validator.ProprietaDaUtenteCorrenteAsync(context);

        // The vehicle is searched only within the current user's property, not across all
        // properties.
        var veicolo = await proprieta
            .BindAsync(p => this.validator.VeicoloProprietaPerIdAsync(context, Identity.From(command.IdVeicolo), p));

        // The customer is not taken from the command: it is the vehicle's own IdCliente, looked up
        // in the same property, so the sheet's customer always follows the new vehicle.
        var cliente = await proprieta.CombineAsync(veicolo, (p, v) => this.validator.ClienteProprietaPerIdAsync(context, v.IdCliente, p))
                                     .Unwrap();

        var schedaDiLavoro = await centro.BindAsync(c => this.validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(command.Id), c));

        // The default template depends on the centre and the resolved customer, and also receives
        // the still-wrapped vehicle result.
        var templateMasterCheckPredefinito =
            await centro.CombineAsync(cliente, (c, cl) => this.validator.TemplateMasterCheckPredefinitoAsync(context, c, cl, veicolo))
                        .Unwrap();

        var addetto = await this.validator.AddettoDaUtenteCorrenteAsync(context);

        await context.IfIsValidAsync(async () =>
        {
            var scheda = schedaDiLavoro.ForceGetValue();

            // The vehicle and its customer are set first, and then the default template for that
            // pair replaces the sheet's current one.
            scheda.ImpostaVeicolo(veicolo.ForceGetValue(), cliente.ForceGetValue(), addetto.ForceGetValue());

            scheda.AssegnaTemplateMasterCheck(templateMasterCheckPredefinito.ForceGetValue());

            await this.schedaDiLavoroRepository.SaveAsync(scheda);
        });
    }

    public async Task ModificaAppuntamentoAsync(ModificaAppuntamentoCommand command)
    {
        using var context = this.validator.CreateContext();

        var centro = await this.validator.CentroDaUtenteCorrenteAsync(context);

        var schedaDiLavoro = await centro.BindAsync(c => this.validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(command.IdSchedaDiLavoro), c));

        // A template is looked up only when an id is supplied. Otherwise a Nothing is passed on,
        // so IfHasValueDo below has no value and assigns nothing.
        var templateMasterCheck = command.IdTemplateMasterCheck.HasValue
            ? await centro.BindAsync(c => this.validator.TemplateMasterCheckDaIdECentroAsync(context, Identity.From(command.IdTemplateMasterCheck.Value), c))
            : new Nothing<TemplateMasterCheck>();

        var addetto = await this.validator.AddettoDaUtenteCorrenteAsync(context);

        await context.IfIsValidAsync(async () =>
        {
            var scheda = schedaDiLavoro.ForceGetValue();

            templateMasterCheck.IfHasValueDo(template => scheda.AssegnaTemplateMasterCheck(template));

            // A missing appointment date cancels the appointment. For example, a command with no
            // DataAppuntamento but an OraAppuntamento set cancels it, and the time is discarded.
            if (command.DataAppuntamento.HasValue)
            {
                var tipoAccettazioneCliente = TipoAccettazioneCliente.ParseFromNullable(command.AccettazioneCliente);

                // Each nullable time, date and id becomes a Maybe: an absent assigned staff member
                // or lift id becomes Nothing instead of an Identity.
                var nuovoAppuntamento = new Appuntamento(command.DataAppuntamento.Value,
                                                         command.OraAppuntamento.ToMaybe(),
                                                         command.DataRestituzione.ToMaybe(),
                                                         command.OraRestituzione.ToMaybe(),
                                                         command.IdAddettoAssegnato.HasValue
                                                             ? Identity.From(command.IdAddettoAssegnato.Value).ToMaybe()
                                                             : new Nothing<Identity>(),
                                                         command.IdPonteAssegnato.HasValue
                                                             ? Identity.From(command.IdPonteAssegnato.Value).ToMaybe()
                                                             : new Nothing<Identity>(),
                                                         tipoAccettazioneCliente);

                scheda.AggiornaAppuntamento(nuovoAppuntamento, addetto.ForceGetValue());
            }
            else
            {
                scheda.CancellaAppuntamento(addetto.ForceGetValue());
            }

            // The key number and the SMS settings are applied whether the appointment was updated
            // or cancelled.
            scheda.ImpostaNumeroChiave(command.NumeroChiave);
            // Each SMS setting's code is parsed with TipoNotificaSms.ParseCodice, and the text,
            // automatic-send flag, delay minutes and sending window are passed through unchanged.
            scheda.ImpostaConfigurazioniNotificheSms(command.ConfigurazioniNotificheSms.Select(x => new ConfigurazioneNotificaSms(TipoNotificaSms.ParseCodice(x.CodiceTipoNotifica),
                x.Testo,
                x.InvioAutomatico,
                x.MinutiRitardoInvio,
                x.OraInizioInvioNotifiche,
                x.OraFineInvioNotifiche)));

            await this.schedaDiLavoroRepository.SaveAsync(scheda);
        });
    }

    /// <summary>
    /// This variant sets only the appointment date, with no time. It does not touch the template,
    /// key number or SMS settings.
    /// </summary>
    public async Task ModificaAppuntamentoLightAsync(ModificaAppuntamentoSchedaLightCommand command)
    {
        using var context = this.validator.CreateContext();

        var schedaDiLavoro = await (await this.validator.CentroDaUtenteCorrenteAsync(context)).BindAsync(c =>
            this.validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(command.IdSchedaDiLavoro), c));

        var addetto = await this.validator.AddettoDaUtenteCorrenteAsync(context);

        await context.IfIsValidAsync(async () =>
        {
            var scheda = schedaDiLavoro.ForceGetValue();

            if (command.DataAppuntamento.HasValue)
            {
                // Only the date and an empty time are given, using the two-argument Appuntamento
                // constructor.
                var nuovoAppuntamento = new Appuntamento(command.DataAppuntamento.Value, new Nothing<LocalTime>());

                scheda.AggiornaAppuntamento(nuovoAppuntamento, addetto.ForceGetValue());
            }
            else
            {
                scheda.CancellaAppuntamento(addetto.ForceGetValue());
            }

            await this.schedaDiLavoroRepository.SaveAsync(scheda);
        });
    }

    public async Task ModificaIspezioneVeicoloAsync(ModificaIspezioneVeicoloCommand command)
    {
        using var context = this.validator.CreateContext();

        var schedaDiLavoro = await (await this.validator.CentroDaUtenteCorrenteAsync(context)).BindAsync(c =>
            this.validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(command.IdSchedaDiLavoro), c));

        var addetto = await this.validator.AddettoDaUtenteCorrenteAsync(context);

        await context.IfIsValidAsync(async () =>
        {
            var scheda = schedaDiLavoro.ForceGetValue();

            // The inspection is built from the command's condition data: the outcome code is
            // parsed, the comment is optional through ParseFromNullable, and the photo list is
            // passed as received.
            var ispezioneVeicolo = new IspezioneVeicolo(ValutazioneGenerica.From(TipoEsitoValutazioneGenerica.ParseCodice(command.CondizioniVeicolo.CodiceTipoEsito),
                Note.ParseFromNullable(command.CondizioniVeicolo.Commento),
                command.CondizioniVeicolo.ListaFoto));

            // The current staff member is passed along with the new inspection.
            scheda.AggiornaIspezioneVeicolo(ispezioneVeicolo, addetto.ForceGetValue());

            await this.schedaDiLavoroRepository.SaveAsync(scheda);
        });
    }

    public async Task SpostaSchedDiLavoroInVeicoliDaFareAsync(SpostaSchedaDiLavoroInVeicoliDaFareCommand command)
    {
        using var context = this.validator.CreateContext();

        var schedaDiLavoro = await (await this.validator.CentroDaUtenteCorrenteAsync(context)).BindAsync(c =>
            this.validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(command.Id), c));

        var addetto = await this.validator.AddettoDaUtenteCorrenteAsync(context);

        await context.IfIsValidAsync(async () =>
        {
            var scheda = schedaDiLavoro.ForceGetValue();

            // Only the sheet and the current staff member are needed. The command supplies just
            // the sheet id.
            scheda.SpostaInVeicoliDaFare(addetto.ForceGetValue());

            await this.schedaDiLavoroRepository.SaveAsync(scheda);
        });
    }
}

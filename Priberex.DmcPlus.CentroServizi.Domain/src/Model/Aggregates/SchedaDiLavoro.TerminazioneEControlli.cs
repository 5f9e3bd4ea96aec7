/*
 * Handles the last stages of a work sheet's life: termination, switching between the light and
 * standard versions, updating vehicle data, and the checks that guard these steps. Each check
 * method creates a fresh context from SchedaDiLavoroErrorNotificationHandler and records every
 * rule that fails in it, not just the first. The public operations run these checks, then change
 * state, stamp dates and signatures, and raise domain events. Most changes end with
 * RaiseEventNotificaHost.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.CentroServizi.Contracts.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

public partial class SchedaDiLavoro : RaiseEventsAuditedAggregateRoot, IGestioneVersioni
{
    public void TerminaSchedaDiLavoro(Cliente cliente, Addetto addetto, bool richiediAccettazioneInformativaPrivacy, bool richiediAccettazioneLavori)
    {
        // The client passed in must be the one already linked to the sheet, or nothing is changed.
        if (cliente.Id != IdCliente)
        {
            throw new ArgumentException(Resources.SchedaDiLavoro.ClienteDiversoDaQuelloImpostatoSullaScheda);
        }

        // This is assigned before the checks below because the privacy check reads this property,
        // not the client.
        InformativaPrivacyComunicata = cliente.InformativaPrivacy.Comunicata;

        // The termination checks are created and disposed with no body, so whatever they enforce
        // happens here, before any state changes.
        using (CreaNotificationContextPerTerminareSchedaDiLavoro(richiediAccettazioneInformativaPrivacy, richiediAccettazioneLavori))
        {
        }

        // Uses the machine's local clock; the date and time of day below both come from this one
        // value.
        var now = LocalDateTime.FromDateTime(DateTime.Now);

        // An appointment dated in the future is pulled back to today at the current time. For
        // example, an appointment on the 20th for a sheet ended on the 18th becomes the 18th.
        // Appointments on or before today are kept.
        Appuntamento.IfHasValueDo(a =>
                                        {
                                            if (a.DataAppuntamento > now.Date)
                                            {
                                                Appuntamento = new Appuntamento(now.Date, now.TimeOfDay.ToMaybe())
                                                    .ToMaybe();
                                            }
                                        });

        Stato = StatoSchedaDiLavoro.Terminata;
        DataTermine = now.ToMaybe();

        FirmaSpostamentoInTerminati = FirmaAddetto.Firma(addetto, now)
            .ToMaybe();

        // The stored-tyres request event is raised only for sheets that did not come from the ERP.
        if (!OrigineErp)
        {
            RaiseEvent(new RichiestoInvioPneumaticiDepositoEvent());
        }

        RaiseEvent(new SchedaDiLavoroInStatoTerminataEvent());

        RaiseEventNotificaHost();
    }

    /// <summary>
    /// Runs the move checks without changing anything and reports true when no rule failed.
    /// </summary>
    public bool PossibileSpostareInVeicoliDaFare()
    {
        var context = CreaNotificationContextPerSpostareSchedaDiLavoroInVeicoliDaFare();

        return !context.HasErrors();
    }

    internal void PassaAVersioneLight(TemplateMasterCheck templateMasterCheck)
    {
        // Silently does nothing unless the sheet is Inserita and not already light.
        if (Stato != StatoSchedaDiLavoro.Inserita || VersioneLight) return;

        // The flag is set before the move because the move checks return an empty context for
        // light sheets.
        VersioneLight = true;
        AssegnaTemplateMasterCheck(templateMasterCheck);

        SpostaInVeicoliDaFare();
    }

    internal void PassaAVersioneStandard(TemplateMasterCheck templateMasterCheck)
    {
        // This is the reverse of the light switch: it only applies to a light sheet in DaFare, and
        // it returns the sheet to Inserita.
        if (Stato != StatoSchedaDiLavoro.DaFare || !VersioneLight) return;

        VersioneLight = false;
        Stato = StatoSchedaDiLavoro.Inserita;
        AssegnaTemplateMasterCheck(templateMasterCheck);
    }

    private IErrorNotificationContext CreaNotificationContextPerSpostareSchedaDiLavoroInVeicoliDaFare()
    {
        var service = new SchedaDiLavoroErrorNotificationHandler();

        var context = service.CreateContext();

        // Light sheets skip every requirement below.
        if (VersioneLight)
        {
            return context;
        }

        if (Stato != StatoSchedaDiLavoro.Inserita)
        {
            service.HandleImpossibileSpostareSchedaDiLavoroInVeicoliDaFarePercheStatoNonInserita(context);
        }

        if (IdVeicolo is Nothing<Identity>)
        {
            service.HandleImpossibileSpostareSchedaDiLavoroInVeicoliDaFarePercheNonHaVeicolo(context);
        }

        // Maps a missing appointment to null so that a missing date counts as a failure.
        LocalDate? dataAppuntamento = Appuntamento.Match(a => (LocalDate?)a.DataAppuntamento, (LocalDate?)null);
        if (dataAppuntamento == null)
        {
            service.HandleImpossibileSpostareSchedaDiLavoroInVeicoliDaFarePercheMancaDataAppuntamento(context);
        }

        if (!lavori.Any())
        {
            service.HandleImpossibileSpostareSchedaDiLavoroInVeicoliDaFarePercheServeAlmenoUnLavoro(context);
        }


        return context;
    }

    private IErrorNotificationContext CreaNotificationContextPerCompletaLavori()
    {
        var service = new SchedaDiLavoroErrorNotificationHandler();

        var context = service.CreateContext();

        // Terminata is accepted too, so work can still be completed on a sheet that is already
        // terminated.
        if (Stato != StatoSchedaDiLavoro.InSvolgimento && Stato != StatoSchedaDiLavoro.LavoriAddizionali && Stato != StatoSchedaDiLavoro.Terminata)
        {
            service.HandleImpossibileCompletareLavoriPercheStatoSbagliato(context);
        }


        // Any work item not yet done, in any of the three lists, blocks completion.
        if (lavori.Any(x => !x.Eseguito) || lavoriAggiuntiDalTecnico.Any(x => !x.Eseguito) || lavoriAddizionali.Any(x => !x.Eseguito))
        {
            service.HandleImpossibileCompletareLavoriPercheAlmenoUnoAperto(context);
        }

        return context;
    }

    private IErrorNotificationContext CreaNotificationContextPerTerminareSchedaDiLavoro(bool richiediAccettazioneInformativaPrivacy, bool richiediAccettazioneLavori)
    {
        var service = new SchedaDiLavoroErrorNotificationHandler();

        var context = service.CreateContext();

        if (Stato != StatoSchedaDiLavoro.InConsegna)
        {
            service.HandleImpossibileTerminarePercheStatoSbagliato(context);
        }

        // Privacy and work acceptance are checked only when the caller asks for them, and light
        // sheets never need work acceptance.
        if (richiediAccettazioneInformativaPrivacy && !InformativaPrivacyComunicata)
        {
            service.HandleImpossibileTerminareSchedaDiLavoroPercheInformativaPrivacyNonComunicata(context);
        }

        if (!VersioneLight && richiediAccettazioneLavori && AccettazioneLavori is Nothing<AccettazioneLavori>)
        {
            service.HandleImpossibileTerminareSchedaDiLavoroPercheAccettazioneLavoriNonCompilata(context);
        }

        return context;
    }
    
    public void AggiornaDatiDalVeicolo(Maybe<Kilometri> kilometriAttuali, Maybe<YearMonth> dataProssimaRevisione, Maybe<TipoVeicolo> tipoVeicolo, Addetto addetto)
    {
        AggiornaDatiDalVeicolo(kilometriAttuali, dataProssimaRevisione, tipoVeicolo);
        // Records the employee's signature only on the first save; later calls keep the existing
        // one.
        FirmaPrimoSalvataggio.IfHasNotValueDo(() => { FirmaPrimoSalvataggio = FirmaAddetto.Firma(addetto).ToMaybe(); });
    }

    public void AggiornaDatiDalVeicolo(Maybe<Kilometri> kilometriAttuali, Maybe<YearMonth> dataProssimaRevisione, Maybe<TipoVeicolo> tipoVeicolo)
    {
        // All three values are overwritten, so passing an empty Maybe clears the stored value.
        KilometriAttuali = kilometriAttuali;
        DataProssimaRevisione = dataProssimaRevisione;
        TipoVeicolo = tipoVeicolo;

        RaiseEventNotificaHost();
    }
}

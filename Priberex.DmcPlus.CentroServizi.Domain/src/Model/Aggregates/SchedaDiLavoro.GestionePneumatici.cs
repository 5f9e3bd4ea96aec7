/*
 * Applies tyre-handling decisions to a work sheet and passes fault-setting requests to a shared
 * internal routine. GestisciPneumatici first checks the requested mounts against each other and
 * against tyres that stay in use. It then moves tyres between the in-use, dismounted, sold and
 * storage collections of the aggregate, looking each one up by Identity and skipping ids it cannot
 * find. It signs the first save once and raises a domain event and a host notification. The two
 * ImpostaProblemiRilevati variants differ only in the inputs and flags they pass to
 * ImpostaProblemiRilevatiInternal.
 */
namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Contracts.Events;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using NodaTime;

public partial class SchedaDiLavoro : RaiseEventsAuditedAggregateRoot, IGestioneVersioni
{
    #region Metodi pubblici

    public void GestisciPneumatici(
        IEnumerable<(Identity, DestinazionePneumaticoSmontato)> pneumaticiSmontatiDaGestire,
        IEnumerable<(Identity, Maybe<DestinazionePneumaticoSmontato>)> pneumaticiInUsoDaGestire,
        IEnumerable<(Identity, PosizionePneumatico)> pneumaticiVendutiDaMontare,
        IEnumerable<(Identity, DestinazionePneumaticoSmontato)> pneumaticiVendutiDaSmontare,
        IEnumerable<(Identity, PosizionePneumatico, Maybe<string>)> pneumaticiInDepositoDaMontare,
        IEnumerable<(Identity, DestinazionePneumaticoSmontato)> pneumaticiInDepositoDaSmontare,
        Addetto addetto)
    {
        // Both consistency checks report through this handler inside one error context, so any
        // failures are collected in the same scope before the tyre collections are changed.
        SchedaDiLavoroErrorNotificationHandler errorHandler = new();
        using (IErrorNotificationContext errorContext = errorHandler.CreateContext())
        {
            // Positions of sold and storage tyres to mount are grouped by Codice. For example, two
            // tyres both sent to code "AS" make a group of two and raise the repeated-position
            // error. Blank codes are excluded, so several mounts without a code are allowed.
            if (pneumaticiVendutiDaMontare.Select(x => x.Item2).Concat(pneumaticiInDepositoDaMontare.Select(x => x.Item2)).GroupBy(x => x.Codice)
                .Any(g => !string.IsNullOrWhiteSpace(g.Key) && g.Count() > 1))
            {
                errorHandler.HandleImpossibileGestirePneumaticiConPosizioniRipetute(errorContext);
            }

            // In-use tyres whose destination is Nothing stay mounted. If one of their position
            // codes matches a non-blank target code of a tyre to mount, that position counts as
            // occupied.
            if (pneumaticiInUso.Where(p =>
                    pneumaticiInUsoDaGestire.Where(x => x.Item2 is Nothing<DestinazionePneumaticoSmontato>).Select(x => x.Item1).Contains(p.Id))
                .Select(p => p.Posizione.Codice).Any(p => pneumaticiVendutiDaMontare.Select(x => x.Item2).Union(pneumaticiInDepositoDaMontare.Select(x => x.Item2)).Select(x => x.Codice).Where(x => !string.IsNullOrWhiteSpace(x)).Contains(p)))
            {
                errorHandler.HandleImpossibileMontarePneumaticiInPosizioniOccupate(errorContext);
            }
        }

        // Marks the sale and seasonal-change parts of the sheet as handled whenever tyres are
        // managed, whatever the lists contain.
        if (Vendita)
        {
            VenditaGestita = true;
        }

        if (CambioStagionale)
        {
            CambioStagionaleGestito = true;
        }

        // Tyres already dismounted only change destination. An id with no match is ignored through
        // the null-conditional call.
        foreach ((Identity IdPneumaticoSmontato, DestinazionePneumaticoSmontato destinazionePneumaticoSmontatoDaGestire) in pneumaticiSmontatiDaGestire)
        {
            PneumaticoSmontato? pneumaticoSmontato = pneumaticiSmontati.FirstOrDefault(x => x.Id == IdPneumaticoSmontato);
            pneumaticoSmontato?.CambiaDestinazione(destinazionePneumaticoSmontatoDaGestire);
        }

        // Only entries carrying a destination are dismounted. The Where filter is what lets
        // ForceGetValue below always find a value.
        foreach ((Identity IdPneumaticoInUso, Maybe<DestinazionePneumaticoSmontato> destinazionePneumaticoInUso) in pneumaticiInUsoDaGestire.Where(x => x.Item2 is Just<DestinazionePneumaticoSmontato>))
        {
            PneumaticoInUso? pneumaticoInUso = pneumaticiInUso.FirstOrDefault(x => x.Id == IdPneumaticoInUso);
            if (pneumaticoInUso != null)
            {
                Maybe<string> matricolaMontataAlPostoDi = new Nothing<string>();
                // If a storage tyre with a serial number is being mounted at this tyre's
                // Posizione, that serial is recorded as the one mounted in its place. Otherwise
                // the value stays Nothing.
                if (pneumaticiInDepositoDaMontare.Any(pdm => pdm.Item2 == pneumaticoInUso.Posizione && pdm.Item3 is Just<string>))
                {
                    matricolaMontataAlPostoDi = pneumaticiInDepositoDaMontare
                        .FirstOrDefault(pdm => pdm.Item2 == pneumaticoInUso.Posizione && pdm.Item3 is Just<string>).Item3;
                }

                PneumaticoSmontato pneumaticoSmontato = pneumaticoInUso.Smonta(destinazionePneumaticoInUso.ForceGetValue(), matricolaMontataAlPostoDi);
                // The tyre leaves the in-use list before the mount loops run, so its position is
                // free for the tyres mounted next.
                pneumaticiInUso.Remove(pneumaticoInUso);
                pneumaticiSmontati.Add(pneumaticoSmontato);
            }
        }

        foreach ((Identity IdPneumaticoVenduto, PosizionePneumatico PosizioneDaMontare) in pneumaticiVendutiDaMontare)
        {
            PneumaticoVenduto? pneumaticoVenduto = pneumaticiVenduti.FirstOrDefault(x => x.Id == IdPneumaticoVenduto);
            // Sold tyres that are already mounted are skipped, so repeating a request does not add
            // a second in-use entry.
            if (pneumaticoVenduto != null && !pneumaticoVenduto.Montato)
            {
                PneumaticoInUso pneumaticoMontato = pneumaticoVenduto.Monta(PosizioneDaMontare);
                pneumaticiInUso.Add(pneumaticoMontato);
            }
        }

        foreach ((Identity IdPneumaticoVenduto, DestinazionePneumaticoSmontato DestinazionePneumaticoVendutoSmontato) in pneumaticiVendutiDaSmontare)
        {
            PneumaticoVenduto? pneumaticoVenduto = pneumaticiVenduti.FirstOrDefault(x => x.Id == IdPneumaticoVenduto);
            // This loop uses the same not-yet-mounted guard before turning a sold tyre into a
            // dismounted one.
            if (pneumaticoVenduto != null && !pneumaticoVenduto.Montato)
            {
                PneumaticoSmontato pneumaticoSmontato = pneumaticoVenduto.Smonta(DestinazionePneumaticoVendutoSmontato);
                pneumaticiSmontati.Add(pneumaticoSmontato);
            }
        }

        foreach ((Identity IdPneumaticoInDeposito, PosizionePneumatico PosizioneDaMontare, Maybe<string> MatricolaMontataAlPostoDi) in pneumaticiInDepositoDaMontare)
        {
            PneumaticoInDeposito? pneumaticoInDeposito = pneumaticiInDeposito.FirstOrDefault(x => x.Id == IdPneumaticoInDeposito);
            // Storage tyres already marked as used are skipped. This keeps one storage tyre from
            // being mounted or dismounted twice.
            if (pneumaticoInDeposito != null && !pneumaticoInDeposito.Utilizzato)
            {
                PneumaticoInUso pneumaticoMontato = pneumaticoInDeposito.Monta(PosizioneDaMontare);
                pneumaticiInUso.Add(pneumaticoMontato);
            }
        }

        foreach ((Identity IdPneumaticoInDeposito, DestinazionePneumaticoSmontato DestinazionePneumaticoVendutoSmontato) in pneumaticiInDepositoDaSmontare)
        {
            PneumaticoInDeposito? pneumaticoInDeposito = pneumaticiInDeposito.FirstOrDefault(x => x.Id == IdPneumaticoInDeposito);
            if (pneumaticoInDeposito != null && !pneumaticoInDeposito.Utilizzato)
            {
                PneumaticoSmontato pneumaticoSmontato = pneumaticoInDeposito.Smonta(DestinazionePneumaticoVendutoSmontato);
                pneumaticiSmontati.Add(pneumaticoSmontato);
            }
        }

        // Only the first call sets the signature. Later calls find a value and leave the original
        // signer in place.
        FirmaPrimoSalvataggio.IfHasNotValueDo(() =>
        {
            FirmaPrimoSalvataggio = FirmaAddetto.Firma(addetto).ToMaybe();
        });

        // The domain event is raised before the host notification, after all collection changes
        // are done.
        this.RaiseEvent(new SchedaDiLavoroPneumaticiGestitiEvent());
        RaiseEventNotificaHost();
    }

    public void ImpostaProblemiRilevati(
        IEnumerable<ControlloMasterCheck> controlliCustom,
        IEnumerable<ControlloPneumatico> controlliPneumaticiInUso,
        IEnumerable<ControlloPneumatico> controlliPneumaticiSmontati,
        IEnumerable<ControlloFrenoRuota> controlliFreni,
        IEnumerable<ControlloLampada> controlliLampade,
        bool appendTyresDataToFaults = false)
    {
        // Full variant: passes every list as given, with false and no Addetto, and lets the caller
        // choose whether tyre data is appended to faults.
        this.ImpostaProblemiRilevatiInternal(controlliCustom, controlliPneumaticiInUso, controlliPneumaticiSmontati, controlliFreni, controlliLampade, false, null, appendTyresDataToFaults);
    }

    public void ImpostaProblemiRilevatiLight(IEnumerable<ControlloMasterCheck> controlliCustom, IEnumerable<ControlloPneumatico> controlliPneumaticiInUso, IEnumerable<ControlloFrenoRuota> controlliFreni, Addetto addetto)
    {
        // Light variant: sends empty dismounted-tyre and lamp checks, sets the flag to true with
        // the given Addetto, and never appends tyre data.
        this.ImpostaProblemiRilevatiInternal(controlliCustom, controlliPneumaticiInUso, Enumerable.Empty<ControlloPneumatico>(), controlliFreni, Enumerable.Empty<ControlloLampada>(), true, addetto, false);
    }
    #endregion
}

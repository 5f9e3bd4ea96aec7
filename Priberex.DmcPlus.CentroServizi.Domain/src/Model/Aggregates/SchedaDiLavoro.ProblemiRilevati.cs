/*
 * Reconciles the work sheet's detected problems with a fresh set of check results: custom master
 * checks, in-use and removed tyres, brakes and lamps. Each negative result is looked up among the
 * current problems by check kind, control code, position and, for tyres, tyre set. A match gets
 * its descriptions rewritten and is kept; otherwise a new problem is built. Stored problems that
 * no result matched are dropped, each with at most one linked additional job, and the new problems
 * are appended. The sheet then raises its follow-up events and re-evaluates its state.
 */
namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates
{
    using CentroServizi.Contracts.Events;

    using CentroServizi.Domain.Factories;
    using CentroServizi.Domain.Model.Entities;
    using CentroServizi.Domain.Model.ValueObjects;


    using DddInfrastructure.Core;
    using DddInfrastructure.Events;

    using Microsoft.Extensions.Logging;

    using NodaTime;

    using System;
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using System.Linq;


    public partial class SchedaDiLavoro : RaiseEventsAuditedAggregateRoot, IGestioneVersioni
    {
        /// <summary>
        /// Rebuilds the problem list from the given checks. When isLight is true, problems from
        /// custom checks, in-use tyres and brake pads get the LavoroPosticipato answer on behalf of
        /// addetto; removed-tyre, brake-disc and lamp problems are left as they are.
        /// appendTyresDataToFaults is only forwarded to the tyre problem factory. A problem that no
        /// check matches in this call is deleted, so each call must receive the complete set of
        /// checks, not just the ones that changed.
        /// </summary>
        void ImpostaProblemiRilevatiInternal(
            IEnumerable<ControlloMasterCheck> controlliCustom,
            IEnumerable<ControlloPneumatico> controlliPneumaticiInUso,
            IEnumerable<ControlloPneumatico> controlliPneumaticiSmontati,
            IEnumerable<ControlloFrenoRuota> controlliFreni,
            IEnumerable<ControlloLampada> controlliLampade,
            bool isLight = false,
            Addetto addetto = null,
            bool appendTyresDataToFaults = false
        )
        {
            // Problems already on the sheet that a check matched again go in the first list;
            // problems built in this call go in the second. Only the first list protects a stored
            // problem from deletion at the end.
            var problemiEsistenti = new List<ProblemaRilevato>();
            var problemiNuovi = new List<ProblemaRilevato>();

            #region MasterCheck

            foreach (var controllo in controlliCustom)
            {
                // Collects the negative-result reasons of the custom check, grouped by position. A
                // missing result, a result that is not negative, or an empty reason list all give
                // no groups.
                var motivazioniPerPosizione = (from e in controllo.Esito.Bind(x => x.EsitoNegativo).Match(m => m.MotivazioniEsitoNegativo, ImmutableList<MotivazioneEsitoNegativoControlloMasterCheck>.Empty) group e by e.Posizione).ToList();
                // With no reasons, the check still keeps or creates one problem at the unspecified
                // position. So every custom check yields at least one problem.
                if (!motivazioniPerPosizione.Any())
                {
                    // Matches on the check id and on an unspecified position. A problem without a
                    // check id compares as Identity.Empty, and one without a position compares as
                    // NonSpecificato.
                    var problemaDaModificare = ProblemiRilevati.FirstOrDefault(p => p.IdControlloMasterCheck.Match(id => id, Identity.Empty) == controllo.Id && p.Posizione.Match(s => s, PosizioneProblema.NonSpecificato) == PosizioneProblema.NonSpecificato);
                    if (problemaDaModificare == null)
                    {
                        // Built with a null group and an empty code, because no position-specific
                        // reasons exist.
                        problemaDaModificare = ProblemaRilevato.ProblemaDaControlloCustom(controllo, null, "");
                        if (isLight)
                        {
                            problemaDaModificare.ModificaRisposta(TipoRispostaProblemaRilevato.LavoroPosticipato, addetto);
                        }
                        problemiNuovi.Add(problemaDaModificare);
                    }
                    else
                    {
                        problemaDaModificare.ModificaDescrizioniProblemiDaControlloCustom(controllo, null);
                        if (isLight)
                        {
                            problemaDaModificare.ModificaRisposta(TipoRispostaProblemaRilevato.LavoroPosticipato, addetto);
                        }
                        problemiEsistenti.Add(problemaDaModificare);
                    }
                }
                else
                {
                    // One problem per reason position. For example, reasons at two different
                    // positions keep or create two separate problems for the same check.
                    foreach (var group in motivazioniPerPosizione)
                    {
                        // The position each group should map to comes from
                        // PosizioneProblema.GetPosizionePerControlloCustom. A stored problem at
                        // any other position for this check stays unmatched and is deleted at the
                        // end.
                        var problemaDaModificare = ProblemiRilevati.FirstOrDefault(p => p.IdControlloMasterCheck.Match(id => id, Identity.Empty) == controllo.Id && p.Posizione.Match(s => s, PosizioneProblema.NonSpecificato) == PosizioneProblema.GetPosizionePerControlloCustom(group));
                        if (problemaDaModificare == null)
                        {
                            // The group's position code is passed as the problem's code, alongside
                            // the group's reasons.
                            problemaDaModificare = ProblemaRilevato.ProblemaDaControlloCustom(controllo, group, group.Key.Codice);
                            if (isLight)
                            {
                                problemaDaModificare.ModificaRisposta(TipoRispostaProblemaRilevato.LavoroPosticipato, addetto);
                            }
                            problemiNuovi.Add(problemaDaModificare);
                        }
                        else
                        {
                            problemaDaModificare.ModificaDescrizioniProblemiDaControlloCustom(controllo, group);
                            if (isLight)
                            {
                                problemaDaModificare.ModificaRisposta(TipoRispostaProblemaRilevato.LavoroPosticipato, addetto);
                            }
                            problemiEsistenti.Add(problemaDaModificare);
                        }
                    }
                }
            }

            #endregion MasterCheck

            #region Pneumatici In Uso

            foreach (var controllo in controlliPneumaticiInUso)
            {
                // A control whose tyre id is not among the in-use tyres is skipped, so any problem
                // it produced earlier will be deleted.
                var pneumatico = pneumaticiInUso.FirstOrDefault(x => x.Id == controllo.IdPneumatico);
                if (pneumatico != null)
                {
                    if (controllo.CondizioneValvolaElettronica.Tipo == TipoEsitoControlloMasterCheck.Negativo)
                    {
                        // Tyre problems are keyed by check kind Pneumatici, the property name as
                        // control code, the position derived from the tyre, and tyre set InUso.
                        // The matching removed-tyre code looks for SecondoTreno, so the two sets
                        // never collide.
                        var problemaDaModificare = ProblemiRilevati.FirstOrDefault(p => p.TipoModelloControlloMasterCheck == TipoModelloControlloMasterCheck.Pneumatici && p.CodiceControllo == nameof(ControlloPneumatico.CondizioneValvolaElettronica) && p.Posizione.Match(s => s, PosizioneProblema.NonSpecificato) == PosizioneProblema.GetPosizionePerControlloPneumatico(pneumatico.Posizione) && p.TipoPneumatico == TipologiaPneumatico.InUso.ToMaybe());
                        // ForceGetValue relies on a negative result always carrying its
                        // EsitoNegativo details.
                        var descrizioni = controllo.CondizioneValvolaElettronica.EsitoNegativo.ForceGetValue().MotivazioniEsitoNegativo.Select(m => m.Testo);
                        if (problemaDaModificare == null)
                        {
                            // The true flag marks the problem as coming from an in-use tyre; the
                            // removed-tyre branch passes false.
                            problemaDaModificare = ProblemaRilevato.ProblemaDaControlloPneumatico(pneumatico, pneumatico.Posizione, descrizioni, true, nameof(ControlloPneumatico.CondizioneValvolaElettronica), appendTyresDataToFaults);
                            if (isLight)
                            {
                                problemaDaModificare.ModificaRisposta(TipoRispostaProblemaRilevato.LavoroPosticipato, addetto);
                            }
                            problemiNuovi.Add(problemaDaModificare);
                        }
                        else
                        {
                            problemaDaModificare.ModificaDescrizioni(descrizioni);
                            if (isLight)
                            {
                                problemaDaModificare.ModificaRisposta(TipoRispostaProblemaRilevato.LavoroPosticipato, addetto);
                            }
                            problemiEsistenti.Add(problemaDaModificare);
                        }
                    }
                    // Critical wear alone is enough to raise a condition problem, even if the
                    // visual condition check passed.
                    if (pneumatico.Usura.Match(x => x.UsuraCritica(), false) || controllo.CondizionePneumatico.Tipo == TipoEsitoControlloMasterCheck.Negativo)
                    {
                        // Descriptions are ordered with the wear text first, then the condition
                        // reasons. For example, critical wear plus two negative reasons gives
                        // three descriptions.
                        var descrizioni = new List<string>();
                        if (pneumatico.Usura.Match(x => x.UsuraCritica(), false))
                        {
                            descrizioni.Add(pneumatico.Usura.Match(x => x.ToString(), string.Empty));
                        }
                        if (controllo.CondizionePneumatico.Tipo == TipoEsitoControlloMasterCheck.Negativo)
                        {
                            descrizioni.AddRange(controllo.CondizionePneumatico.EsitoNegativo.ForceGetValue().MotivazioniEsitoNegativo.Select(m => m.Testo));
                        }
                        var problemaDaModificare = ProblemiRilevati.FirstOrDefault(p => p.TipoModelloControlloMasterCheck == TipoModelloControlloMasterCheck.Pneumatici && p.CodiceControllo == nameof(ControlloPneumatico.CondizionePneumatico) && p.Posizione.Match(s => s, PosizioneProblema.NonSpecificato) == PosizioneProblema.GetPosizionePerControlloPneumatico(pneumatico.Posizione) && p.TipoPneumatico == TipologiaPneumatico.InUso.ToMaybe());
                        if (problemaDaModificare == null)
                        {
                            problemaDaModificare = ProblemaRilevato.ProblemaDaControlloPneumatico(pneumatico, pneumatico.Posizione, descrizioni, true, nameof(ControlloPneumatico.CondizionePneumatico), appendTyresDataToFaults);
                            if (isLight)
                            {
                                problemaDaModificare.ModificaRisposta(TipoRispostaProblemaRilevato.LavoroPosticipato, addetto);
                            }
                            problemiNuovi.Add(problemaDaModificare);
                        }
                        else
                        {
                            problemaDaModificare.ModificaDescrizioni(descrizioni);
                            if (isLight)
                            {
                                problemaDaModificare.ModificaRisposta(TipoRispostaProblemaRilevato.LavoroPosticipato, addetto);
                            }
                            problemiEsistenti.Add(problemaDaModificare);
                        }
                    }
                }
            }

            #endregion Pneumatici In Uso

            #region Pneumatici Smontati

            foreach (var controllo in controlliPneumaticiSmontati)
            {
                // Removed tyres are looked up in their own collection; a control without a
                // matching tyre is skipped.
                var pneumatico = pneumaticiSmontati.FirstOrDefault(x => x.Id == controllo.IdPneumatico);
                if (pneumatico != null)
                {
                    if (controllo.CondizioneValvolaElettronica.Tipo == TipoEsitoControlloMasterCheck.Negativo)
                    {
                        var problemaDaModificare = ProblemiRilevati.FirstOrDefault(p => p.TipoModelloControlloMasterCheck == TipoModelloControlloMasterCheck.Pneumatici && p.CodiceControllo == nameof(ControlloPneumatico.CondizioneValvolaElettronica) && p.Posizione.Match(s => s, PosizioneProblema.NonSpecificato) == PosizioneProblema.GetPosizionePerControlloPneumatico(pneumatico.Posizione) && p.TipoPneumatico == TipologiaPneumatico.SecondoTreno.ToMaybe());
                        var descrizioni = controllo.CondizioneValvolaElettronica.EsitoNegativo.ForceGetValue().MotivazioniEsitoNegativo.Select(m => m.Testo);
                        if (problemaDaModificare == null)
                        {
                            // Added without applying the isLight answer, unlike the in-use branch.
                            problemiNuovi.Add(ProblemaRilevato.ProblemaDaControlloPneumatico(pneumatico, pneumatico.Posizione, descrizioni, false, nameof(ControlloPneumatico.CondizioneValvolaElettronica), appendTyresDataToFaults));
                        }
                        else
                        {
                            problemaDaModificare.ModificaDescrizioni(descrizioni);
                            problemiEsistenti.Add(problemaDaModificare);
                        }
                    }
                    // && binds tighter than ||, so this reads as (critical wear and not going to
                    // disposal) or negative condition. A tyre bound for Smaltimento with critical
                    // wear and a passed condition raises nothing; with a failed condition it
                    // raises a problem holding only the reasons.
                    if (pneumatico.Usura.Match(x => x.UsuraCritica(), false) && pneumatico.Destinazione != DestinazionePneumaticoSmontato.Smaltimento || controllo.CondizionePneumatico.Tipo == TipoEsitoControlloMasterCheck.Negativo)
                    {
                        var descrizioni = new List<string>();
                        if (pneumatico.Usura.Match(x => x.UsuraCritica(), false) && pneumatico.Destinazione != DestinazionePneumaticoSmontato.Smaltimento)
                        {
                            descrizioni.Add(pneumatico.Usura.Match(x => x.ToString(), string.Empty));
                        }
                        if (controllo.CondizionePneumatico.Tipo == TipoEsitoControlloMasterCheck.Negativo)
                        {
                            descrizioni.AddRange(controllo.CondizionePneumatico.EsitoNegativo.ForceGetValue().MotivazioniEsitoNegativo.Select(m => m.Testo));
                        }
                        var problemaDaModificare = ProblemiRilevati.FirstOrDefault(p => p.TipoModelloControlloMasterCheck == TipoModelloControlloMasterCheck.Pneumatici && p.CodiceControllo == nameof(ControlloPneumatico.CondizionePneumatico) && p.Posizione.Match(s => s, PosizioneProblema.NonSpecificato) == PosizioneProblema.GetPosizionePerControlloPneumatico(pneumatico.Posizione) && p.TipoPneumatico == TipologiaPneumatico.SecondoTreno.ToMaybe());
                        if (problemaDaModificare == null)
                        {
                            problemiNuovi.Add(ProblemaRilevato.ProblemaDaControlloPneumatico(pneumatico, pneumatico.Posizione, descrizioni, false, nameof(ControlloPneumatico.CondizionePneumatico), appendTyresDataToFaults));
                        }
                        else
                        {
                            problemaDaModificare.ModificaDescrizioni(descrizioni);
                            problemiEsistenti.Add(problemaDaModificare);
                        }
                    }
                }
            }

            #endregion Pneumatici Smontati

            #region Freni

            // Only these five positions are processed. Controls at any other position, such as
            // right-hand wheels, produce no problem, and any stored brake problem at those
            // positions is deleted.
            foreach (var controllo in controlliFreni.Where(x => x.PosizionePneumatico == PosizionePneumatico.Anteriore || x.PosizionePneumatico == PosizionePneumatico.AnterioreSinistro || x.PosizionePneumatico == PosizionePneumatico.Posteriore || x.PosizionePneumatico == PosizionePneumatico.PosterioreSinistro || x.PosizionePneumatico == PosizionePneumatico.PosterioreSinistroEsterno))
            {
                if (controllo.EsitoControlloDiscoFreno.Match(ecd => ecd.Tipo == TipoEsitoControlloMasterCheck.Negativo, false))
                {
                    // Disc and pad problems share the Freni kind and are told apart by their
                    // control code constants.
                    var problemaDaModificare = ProblemiRilevati.FirstOrDefault(p => p.TipoModelloControlloMasterCheck == TipoModelloControlloMasterCheck.Freni && p.CodiceControllo == ControlloFrenoRuota.CodiceControlloDiscoFreno && p.Posizione.Match(s => s, PosizioneProblema.NonSpecificato) == PosizioneProblema.GetPosizionePerControlloFreno(controllo.PosizionePneumatico));
                    // Assumes a negative disc result always has its negative details present.
                    var descrizioniDisco = controllo.EsitoControlloDiscoFreno.ForceGetValue().EsitoNegativo.ForceGetValue().ListaMotivazioniEsitoNegativo.Select(m => m.Testo);
                    if (problemaDaModificare == null)
                    {
                        problemiNuovi.Add(ProblemaRilevato.ProblemaDaControlloFreno(controllo.PosizionePneumatico, descrizioniDisco, ControlloFrenoRuota.CodiceControlloDiscoFreno));
                    }
                    else
                    {
                        problemaDaModificare.ModificaDescrizioni(descrizioniDisco);
                        problemiEsistenti.Add(problemaDaModificare);
                    }
                }
                // A pad problem is raised only when the pad result exists and its thickness is
                // critical; a missing pad result counts as not critical.
                if (controllo.EsitoControlloPastigliaFreno.Match(ecp => ecp.SpessoreCritico(), false))
                {
                    var problemaDaModificare = ProblemiRilevati.FirstOrDefault(p => p.TipoModelloControlloMasterCheck == TipoModelloControlloMasterCheck.Freni && p.CodiceControllo == ControlloFrenoRuota.CodiceControlloPastigliaFreno && p.Posizione.Match(s => s, PosizioneProblema.NonSpecificato) == PosizioneProblema.GetPosizionePerControlloFreno(controllo.PosizionePneumatico));
                    // The only description is the residual thickness value as text. ForceGetValue
                    // assumes a critical result always has a measured thickness.
                    var descrizioni = new List<string> { controllo.EsitoControlloPastigliaFreno.ForceGetValue().SpessoreResiduo.ForceGetValue().Value.ToString() };
                    if (problemaDaModificare == null)
                    {
                        problemaDaModificare = ProblemaRilevato.ProblemaDaControlloFreno(controllo.PosizionePneumatico, descrizioni, ControlloFrenoRuota.CodiceControlloPastigliaFreno);
                        if (isLight)
                        {
                            problemaDaModificare.ModificaRisposta(TipoRispostaProblemaRilevato.LavoroPosticipato, addetto);
                        }
                        problemiNuovi.Add(problemaDaModificare);
                    }
                    else
                    {
                        problemaDaModificare.ModificaDescrizioni(descrizioni);
                        if (isLight)
                        {
                            problemaDaModificare.ModificaRisposta(TipoRispostaProblemaRilevato.LavoroPosticipato, addetto);
                        }
                        problemiEsistenti.Add(problemaDaModificare);
                    }
                }
            }

            #endregion Freni

            #region Lampade

            foreach (var controllo in controlliLampade)
            {
                // Each lamp check holds several sub-controls. Each failing sub-control is its own
                // problem, keyed by its code and the lamp position.
                foreach (var controlloLampada in controllo.Controlli)
                {
                    if (controlloLampada.TipoEsito == TipoEsitoControlloMasterCheck.Negativo)
                    {
                        var problemaDaModificare = ProblemiRilevati.FirstOrDefault(p => p.TipoModelloControlloMasterCheck == TipoModelloControlloMasterCheck.Lampade && p.CodiceControllo == controlloLampada.Codice && p.Posizione.Match(s => s, PosizioneProblema.NonSpecificato) == PosizioneProblema.GetPosizionePerControlloLampada(controllo.Posizione));
                        // The description is the note text, or an empty string when no note was
                        // entered.
                        var descrizioni = new List<string> { controlloLampada.EsitoNegativo.ForceGetValue().Note.Match(x => x.Valore, string.Empty) };
                        if (problemaDaModificare == null)
                        {
                            problemiNuovi.Add(ProblemaRilevato.ProblemaDaControlloLampada(controllo.Posizione, descrizioni, controlloLampada.Codice));
                        }
                        else
                        {
                            problemaDaModificare.ModificaDescrizioni(descrizioni);
                            problemiEsistenti.Add(problemaDaModificare);
                        }
                    }
                }
            }

            #endregion Lampade

            // Every stored problem that no check matched in this call, whatever its kind, is
            // selected for deletion. Problems matched more than once appear in the existing list
            // more than once, which does not change the Contains test.
            var problemiDaCancellare = problemiRilevati.Where(x => !problemiEsistenti.Select(p => p.Id).Contains(x.Id)).ToList();
            // Removal must run before the new problems are added. New problems are never in the
            // existing list, so adding them first would delete them straight away.
            problemiRilevati.RemoveAll(x => problemiDaCancellare.Select(p => p.Id).Contains(x.Id));
            problemiRilevati.AddRange(problemiNuovi);
            foreach (var problema in problemiDaCancellare)
            {
                // Only the first additional job linked to each deleted problem is removed,
                // compared by raw id value.
                var lavoroAddizionaleDaCancellare = lavoriAddizionali.FirstOrDefault(x => x.IdProblemaRilevato.Value == problema.Id.Value);
                if (lavoroAddizionaleDaCancellare != null)
                {
                    lavoriAddizionali.Remove(lavoroAddizionaleDaCancellare);
                }
            }

            // Checked after the merge, so a problem newly created in this call with the
            // NonComunicato answer also raises the event.
            if (ProblemiRilevati.Any(p => p.Risposta == TipoRispostaProblemaRilevato.NonComunicato))
            {
                RaiseEvent(new SchedaDiLavoroConProblemiRilevatiDaGestireEvent());
            }
            // The state review and the host notification run on every call, even when nothing
            // changed.
            RivediStatoSuModificaLavori();
            RaiseEventNotificaHost();
        }
    }
}

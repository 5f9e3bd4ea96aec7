/*
 * Looks up one detected problem by id in the full work sheet and returns the comment, photo path
 * and photo id list recorded on the negative outcome of the master-check control behind it. It
 * reads the instance fields schedaDiLavoroFull and masterCheck, so both must be loaded before the
 * call. Problems tied to a control id are resolved against the generic controls. Tyre, lamp and
 * brake problems are resolved through position codes and control codes instead. When nothing
 * matches, or the outcome is not negative, the result holds empty strings and an empty photo list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL
{
    public partial class MasterCheckQuery : EFAggregateRootQuery<MasterCheck>, IMasterCheckQuery
    {
        /// <summary>
        /// Builds the comment/photo result for the problem with the given id by walking from the
        /// problem to its control and then to that control's negative outcome.
        /// </summary>
        private CommentoFotoDaProblema GetCommentoEFoto(Identity idProblema)
        {
            // These defaults are what the caller receives when no problem matches or no negative
            // outcome is found along the chosen branch.
            string note = string.Empty;
            string path = string.Empty;
            IEnumerable<Guid> listaFoto = Enumerable.Empty<Guid>();

            // The scan does not stop at the first match. If several problems shared the id, values
            // set by an earlier one would stay unless a later one overwrote them.
            foreach (var problema in this.schedaDiLavoroFull.ProblemiRilevati)
            {
                if (problema.Id == idProblema)
                {
                    // A problem that carries a generic control id always takes this branch, so the
                    // tyre, lamp and brake branches are reached only when that id is absent.
                    if (problema.IdControlloMasterCheck is Just<Identity>)
                    {
                        // The problem stores only the control id, so the control is found by
                        // matching that id. FirstOrDefault yields null when the master check has
                        // no such control.
                        var controllo = this.masterCheck.Controlli.FirstOrDefault(x => x.Id == problema.IdControlloMasterCheck.ForceGetValue());
                        if (controllo is not null && controllo.Esito is Just<EsitoControlloMasterCheck>)
                        {
                            var esito = controllo.Esito.ForceGetValue();
                            // Only a negative result with negative details is read; a positive
                            // result, or a negative one without details, leaves the defaults
                            // untouched.
                            if (esito.Tipo == TipoEsitoControlloMasterCheck.Negativo && esito.EsitoNegativo is Just<EsitoNegativoControlloMasterCheck>)
                            {
                                note = esito.EsitoNegativo.ForceGetValue().Commento.Match(x => x.Valore, string.Empty);
                                path = esito.EsitoNegativo.ForceGetValue().Foto.Match(x => x.Valore, string.Empty);
                                // ToList materialises the photo ids, so the returned sequence does
                                // not stay a lazy view over the outcome's collection.
                                listaFoto = esito.EsitoNegativo.ForceGetValue().ListaFoto.ToList();
                            }
                        }
                    }
                    else if (problema.TipoModelloControlloMasterCheck == TipoModelloControlloMasterCheck.Pneumatici)
                    {
                        // A problem without a position gives an empty code, which can then match
                        // only an entry whose position code is also empty.
                        var codicePosizione = problema.Posizione.Match(x => x.Codice, string.Empty);
                        // A missing tyre type evaluates to false here, so such a problem is looked
                        // up among dismounted tyres rather than in-use ones.
                        if (problema.TipoPneumatico.Match(x => x.Codice == TipologiaPneumatico.InUso.Codice, false))
                        {
                            // Two-step lookup: the tyre is found on the work sheet by position,
                            // then its controls are found in the master check by that tyre's id.
                            var pneumatico = this.schedaDiLavoroFull.PneumaticiInUso.FirstOrDefault(x => x.Posizione.Codice == codicePosizione);
                            if (pneumatico is not null)
                            {
                                var controlli = this.masterCheck.ControlloPneumatici.ControlliPneumaticiInUso.FirstOrDefault(x => x.IdPneumatico == pneumatico.Id);

                                if (controlli != null)
                                {
                                    // The control code chooses which result to read: exactly
                                    // "CondizionePneumatico" reads the tyre condition, and any
                                    // other code reads the electronic valve condition.
                                    if (problema.CodiceControllo == "CondizionePneumatico")
                                    {
                                        if (controlli.CondizionePneumatico.EsitoNegativo is Just<EsitoNegativoControlloMasterCheck>)
                                        {
                                            note = controlli.CondizionePneumatico.EsitoNegativo.ForceGetValue().Commento.Match(x => x.Valore, string.Empty);
                                            path = controlli.CondizionePneumatico.EsitoNegativo.ForceGetValue().Foto.Match(x => x.Valore, string.Empty);
                                            listaFoto = controlli.CondizionePneumatico.EsitoNegativo.ForceGetValue().ListaFoto.ToList();
                                        }
                                    }
                                    else if (controlli.CondizioneValvolaElettronica.EsitoNegativo is Just<EsitoNegativoControlloMasterCheck>)
                                    {
                                        note = controlli.CondizioneValvolaElettronica.EsitoNegativo.ForceGetValue().Commento.Match(x => x.Valore, string.Empty);
                                        path = controlli.CondizioneValvolaElettronica.EsitoNegativo.ForceGetValue().Foto.Match(x => x.Valore, string.Empty);
                                        listaFoto = controlli.CondizioneValvolaElettronica.EsitoNegativo.ForceGetValue().ListaFoto.ToList();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Mirrors the in-use branch, but searches dismounted tyres on the work
                            // sheet and the dismounted-tyre controls in the master check.
                            var pneumatico = this.schedaDiLavoroFull.PneumaticiSmontati.FirstOrDefault(x => x.Posizione.Codice == codicePosizione);
                            if (pneumatico is not null)
                            {
                                var controlli = this.masterCheck.ControlloPneumatici.ControlliPneumaticiSmontati.FirstOrDefault(x => x.IdPneumatico == pneumatico.Id);

                                if (controlli != null)
                                {
                                    // The same code rule applies here: "CondizionePneumatico"
                                    // reads the tyre condition and anything else falls to the
                                    // valve condition.
                                    if (problema.CodiceControllo == "CondizionePneumatico")
                                    {
                                        if (controlli.CondizionePneumatico.EsitoNegativo is Just<EsitoNegativoControlloMasterCheck>)
                                        {
                                            note = controlli.CondizionePneumatico.EsitoNegativo.ForceGetValue().Commento.Match(x => x.Valore, string.Empty);
                                            path = controlli.CondizionePneumatico.EsitoNegativo.ForceGetValue().Foto.Match(x => x.Valore, string.Empty);
                                            listaFoto = controlli.CondizionePneumatico.EsitoNegativo.ForceGetValue().ListaFoto.ToList();
                                        }
                                    }
                                    else if (controlli.CondizioneValvolaElettronica.EsitoNegativo is Just<EsitoNegativoControlloMasterCheck>)
                                    {
                                        note = controlli.CondizioneValvolaElettronica.EsitoNegativo.ForceGetValue().Commento.Match(x => x.Valore, string.Empty);
                                        path = controlli.CondizioneValvolaElettronica.EsitoNegativo.ForceGetValue().Foto.Match(x => x.Valore, string.Empty);
                                        listaFoto = controlli.CondizioneValvolaElettronica.EsitoNegativo.ForceGetValue().ListaFoto.ToList();
                                    }
                                }
                            }
                        }
                    }
                    else if (problema.TipoModelloControlloMasterCheck == TipoModelloControlloMasterCheck.Lampade)
                    {
                        // A lamp is identified by position code, and within that lamp the
                        // individual check is matched by the problem's control code.
                        var codicePosizione = problema.Posizione.Match(x => x.Codice, string.Empty);
                        var controllo = this.masterCheck.ControlloLampade.Lampade.FirstOrDefault(x => x.Posizione.Codice == codicePosizione);
                        if (controllo is not null)
                        {
                            var esitoControllo = controllo.Controlli.FirstOrDefault(x => x.Codice == problema.CodiceControllo);
                            // Lamp outcomes use their own negative type, and their comment text
                            // comes from Note rather than Commento.
                            if (esitoControllo is not null && esitoControllo.EsitoNegativo is Just<EsitoNegativoControlloLampada>)
                            {
                                note = esitoControllo.EsitoNegativo.ForceGetValue().Note.Match(x => x.Valore, string.Empty);
                                path = esitoControllo.EsitoNegativo.ForceGetValue().Foto.Match(x => x.Valore, string.Empty);
                                listaFoto = esitoControllo.EsitoNegativo.ForceGetValue().ListaFoto.ToList();
                            }
                        }
                    }
                    else if (problema.TipoModelloControlloMasterCheck == TipoModelloControlloMasterCheck.Freni)
                    {
                        var codicePosizione = problema.Posizione.Match(x => x.Codice, string.Empty);
                        // Brake controls use their own position codes. For example, "A" becomes
                        // "AS", while any other value, including "P" or an empty code, becomes
                        // "PS".
                        codicePosizione = codicePosizione == "A" ? "AS" : "PS";
                        // Only the first brake control with the mapped position is used. If none
                        // exists, the defaults are returned.
                        var controllo = this.masterCheck.ControlloFreni.ControlliFreni.FirstOrDefault(x => x.PosizionePneumatico.Codice == codicePosizione);
                        if (controllo is not null)
                        {
                            if (problema.CodiceControllo == "ControlloDiscoFreno")
                            {
                                // Match(x => true, false) only tests whether the disc result
                                // carries a negative outcome. Both the disc result and its
                                // negative outcome must be present before ForceGetValue is called
                                // on them.
                                if (controllo.EsitoControlloDiscoFreno is Just<EsitoControlloDiscoFreno> && controllo.EsitoControlloDiscoFreno.ForceGetValue().EsitoNegativo.Match(x => true, false))
                                {
                                    // Values are read only when the disc result has a negative
                                    // outcome; otherwise the empty defaults are kept.
                                    note = controllo.EsitoControlloDiscoFreno.ForceGetValue().EsitoNegativo.ForceGetValue().Note.Match(x => x.Valore, string.Empty);
                                    path = controllo.EsitoControlloDiscoFreno.ForceGetValue().EsitoNegativo.ForceGetValue().Foto.Match(x => x.Valore, string.Empty);
                                    listaFoto = controllo.EsitoControlloDiscoFreno.ForceGetValue().EsitoNegativo.ForceGetValue().ListaFoto.ToList();
                                }
                            }
                            else if (controllo.EsitoControlloPastigliaFreno is Just<EsitoControlloPastigliaFreno> && controllo.EsitoControlloPastigliaFreno.ForceGetValue().EsitoNegativo.Match(x => true, false))
                            {
                                // Same as the disc branch: values are read only when the pad
                                // result has a negative outcome, and any control code other than
                                // "ControlloDiscoFreno" falls through to the pad result.
                                note = controllo.EsitoControlloPastigliaFreno.ForceGetValue().EsitoNegativo.ForceGetValue().Note.Match(x => x.Valore, string.Empty);
                                path = controllo.EsitoControlloPastigliaFreno.ForceGetValue().EsitoNegativo.ForceGetValue().Foto.Match(x => x.Valore, string.Empty);
                                listaFoto = controllo.EsitoControlloPastigliaFreno.ForceGetValue().EsitoNegativo.ForceGetValue().ListaFoto.ToList();
                            }
                        }
                    }
                }
            }

            // Every branch feeds the same three locals, so the result shape is identical whatever
            // kind of control was matched, or if nothing was.
            return new CommentoFotoDaProblema()
            {
                Commento = note,
                Foto = path,
                ListaFoto = listaFoto,
            };
        }
    }
}

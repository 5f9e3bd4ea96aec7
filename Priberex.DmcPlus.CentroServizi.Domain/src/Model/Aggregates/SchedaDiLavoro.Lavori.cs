/*
 * Applies changes to the work card's three job lists (standard, technician-added and additional
 * jobs) and to the tyre records tied to standard jobs. Each edit finds the job by Identity in its
 * own list and does nothing when the id is absent. Changes that add, remove or flip a job's
 * executed flag call RivediStatoSuModificaLavori to recompute the card state. Every successful
 * change ends with RaiseEventNotificaHost. The seasonal-change and sale flags are recomputed from
 * the lists after each change, and their "handled" companions are reset when new work of that kind
 * appears or the last of it disappears.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.CentroServizi.Contracts;
using Priberex.DmcPlus.CentroServizi.Contracts.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates
{
    public partial class SchedaDiLavoro: RaiseEventsAuditedAggregateRoot, IGestioneVersioni
    {
        public void AggiungiLavori(IEnumerable<Lavoro> lavori, Addetto addetto)
        {

            this.lavori.AddRange(lavori);

            // CambioStagionale is recomputed over the whole list, not only the new batch, so an
            // existing seasonal job keeps it true.
            CambioStagionale = Lavori.Any(l => l.CambioStagionale);
            // The handled flag is reset only when the incoming batch itself contains a seasonal
            // job. Adding non-seasonal jobs to a card whose seasonal change is already handled
            // leaves it handled.
            if (lavori.Any(l => l.CambioStagionale))
            {
                CambioStagionaleGestito = false;
            }

            RivediStatoSuModificaLavori();
            // The first-save signature is written only while empty, so only the first caller's
            // addetto is recorded.
            FirmaPrimoSalvataggio.IfHasNotValueDo(() => FirmaPrimoSalvataggio = FirmaAddetto.Firma(addetto).ToMaybe());
            RaiseEventNotificaHost();

            // The host notification above fires even for an empty batch. The jobs-added event
            // fires only when at least one job was passed.
            if (lavori.Count() > 0)
            {
                RaiseEvent(new LavoriAggiuntiSchedaDiLavoroEvent());
            }
        }

        /// <summary>
        /// Reports an invalid-state error when the current Stato is one of the given states. With
        /// no arguments it never reports.
        /// </summary>
        public void CheckStatiSchedaNonValidi(params StatoSchedaDiLavoro[] statoSchedaDiLavoro)
        {
            var validationNotificationHandler = new SchedaDiLavoroErrorNotificationHandler();

            // The error is reported inside a context created by the handler and disposed when the
            // method returns.
            using var context = validationNotificationHandler.CreateContext();
            if (statoSchedaDiLavoro.Contains(Stato))
            {
                validationNotificationHandler.HandleStatoSchedaNonValidoPerOperazioneRichiesta(context);
            }
        }

        /// <summary>
        /// The inverse check reports when Stato is not among the allowed states. With no arguments
        /// it always reports.
        /// </summary>
        public void CheckStatiSchedaValidi(params StatoSchedaDiLavoro[] statoSchedaDiLavoro)
        {
            var validationNotificationHandler = new SchedaDiLavoroErrorNotificationHandler();

            using var context = validationNotificationHandler.CreateContext();
            if (!statoSchedaDiLavoro.Contains(Stato))
            {
                validationNotificationHandler.HandleStatoSchedaNonValidoPerOperazioneRichiesta(context);
            }
        }

        /// <summary>
        /// Technician-added jobs update only their own list and the state. They leave the seasonal
        /// flags and the first-save signature unchanged.
        /// </summary>
        public void AggiungiLavoriAggiuntiDaTecnico(IEnumerable<LavoroAggiuntoDalTecnico> lavori)
        {
            lavoriAggiuntiDalTecnico.AddRange(lavori);
            RivediStatoSuModificaLavori();
            RaiseEventNotificaHost();
        }

        /// <summary>
        /// Unlike the executed-flag methods, edits to fields go straight to the job without
        /// recomputing the card state.
        /// </summary>
        public void ModificaLavoro(Identity idLavoro, string descrizione, Maybe<Note> commento, Maybe<Importo> prezzoUnitario, Maybe<Quantita> quantita, Maybe<Addetto> addetto, Maybe<Ponte> ponte, Maybe<ModificaCambioLavoro> cambioLavoro)
        {
            var lavoro = lavori.FirstOrDefault(l => l.Id == idLavoro);
            if (lavoro is not null)
            {
                lavoro.Modifica(descrizione, commento, prezzoUnitario, quantita, addetto, ponte, cambioLavoro);
                RaiseEventNotificaHost();
            }
        }

        public void ModificaEsecutoreLavoro(Identity idLavoro, Addetto addetto) {
            var lavoro = lavori.FirstOrDefault(l => l.Id == idLavoro);
            if (lavoro is not null)
            {
                lavoro.ModificaEsecutore(addetto);
                RaiseEventNotificaHost();
            }
        }
        public void ModificaLavoroAggiuntoDaTecnico(Identity idLavoro, string descrizione, Maybe<Note> commento, Maybe<Importo> prezzoUnitario, Maybe<Quantita> quantita, Maybe<Addetto> addetto, Maybe<Ponte> ponte, Maybe<ModificaCambioLavoro> cambioLavoro)
        {
            var lavoro = lavoriAggiuntiDalTecnico.FirstOrDefault(l => l.Id == idLavoro);
            if (lavoro is not null)
            {
                lavoro.Modifica(descrizione, commento, prezzoUnitario, quantita, addetto, ponte, cambioLavoro);
                RaiseEventNotificaHost();
            }
        }

        public void ModificaEsecutoreLavoroAggiuntoDaTecnico(Identity idLavoro, Addetto addetto)
        {
            var lavoro = lavoriAggiuntiDalTecnico.FirstOrDefault(l => l.Id == idLavoro);
            if (lavoro is not null)
            {
                lavoro.ModificaEsecutore(addetto);
                RaiseEventNotificaHost();
            }
        }

        public void ModificaLavoroAddizionale(Identity idLavoro, string descrizione, Maybe<Note> commento, Maybe<Importo> prezzoUnitario, Maybe<Quantita> quantita, Maybe<Addetto> addetto, Maybe<Ponte> ponte, Maybe<ModificaCambioLavoro> cambioLavoro)
        {
            var lavoro = lavoriAddizionali.FirstOrDefault(l => l.Id == idLavoro);
            if (lavoro is not null)
            {
                lavoro.Modifica(descrizione, commento, prezzoUnitario, quantita, addetto, ponte, cambioLavoro);
                RaiseEventNotificaHost();
            }
        }
        public void ModificaEsecutoreLavoroAddizionale(Identity idLavoro, Addetto addetto)
        {
            var lavoro = lavoriAddizionali.FirstOrDefault(l => l.Id == idLavoro);
            if (lavoro is not null)
            {
                lavoro.ModificaEsecutore(addetto);
                RaiseEventNotificaHost();
            }
        }
        /// <summary>
        /// The state is recomputed after the executed flag changes, so it reflects the updated job.
        /// </summary>
        public void VariaStatoEseguitoLavoro(Identity idLavoro, bool eseguito, Addetto addetto)
        {
            var lavoro = lavori.FirstOrDefault(l => l.Id == idLavoro);
            if (lavoro is not null)
            {
                lavoro.ModificaEseguito(eseguito, addetto);
                RivediStatoSuModificaLavori();
                RaiseEventNotificaHost();
            }
        }
        public void VariaStatoEseguitoLavoroAggiuntoDaTecnico(Identity idLavoro, bool eseguito, Addetto addetto)
        {
            var lavoro = lavoriAggiuntiDalTecnico.FirstOrDefault(l => l.Id == idLavoro);
            if (lavoro is not null)
            {
                lavoro.ModificaEseguito(eseguito, addetto);
                RivediStatoSuModificaLavori();
                RaiseEventNotificaHost();
            }
        }
        public void VariaStatoEseguitoLavoroAddizionale(Identity idLavoro, bool eseguito, Addetto addetto)
        {
            var lavoro = lavoriAddizionali.FirstOrDefault(l => l.Id == idLavoro);
            if (lavoro is not null)
            {
                lavoro.ModificaEseguito(eseguito, addetto);
                RivediStatoSuModificaLavori();
                RaiseEventNotificaHost();
            }
        }

        /// <summary>
        /// Removing a tyre job also removes every sold, mounted and dismounted tyre record that
        /// points to it.
        /// </summary>
        public void EliminaLavoro(Identity id)
        {
            var lavoro = lavori.FirstOrDefault(l => l.Id == id);
            if (lavoro is not null)
            {
                if (lavoro.Categoria == CategoriaLavoro.Pneumatici)
                {
                    // All is also true when no tyres are sold. Example: if all 4 sold tyres belong
                    // to this job, none remain, so the sale is marked unhandled again. If 2 tyres
                    // of another job remain, the flag is kept.
                    if (PneumaticiVenduti.All(x => x.IdLavoro == lavoro.Id))
                    {
                        VenditaGestita = false;
                    }
                    pneumaticiVenduti.RemoveAll(x => x.IdLavoro == lavoro.Id);
                    // Vendita is derived after the removal, so it turns false once no sold tyres
                    // are left.
                    Vendita = PneumaticiVenduti.Any();
                    // Records with no job id are compared as Identity.Empty, so they stay in the
                    // list.
                    pneumaticiInUso.RemoveAll(x => x.IdLavoro.Else(Identity.Empty) == lavoro.Id);
                    pneumaticiSmontati.RemoveAll(x => x.IdLavoro.Else(Identity.Empty) == lavoro.Id);
                }

                lavori.Remove(lavoro);

                // The handled flag is reset only when the removed job was the last seasonal one.
                if (lavoro.CambioStagionale)
                {
                    if (!Lavori.Any(l => l.CambioStagionale))
                    {
                        CambioStagionaleGestito = false;
                    }
                }
                CambioStagionale = Lavori.Any(l => l.CambioStagionale);
                RivediStatoSuModificaLavori();
                RaiseEventNotificaHost();
            }
        }

        /// <summary>
        /// Technician-added jobs have no tyre records, so removal needs no cleanup beyond the state
        /// review.
        /// </summary>
        public void EliminaLavoroAggiuntoDaTecnico(Identity id)
        {
            var lavoro = lavoriAggiuntiDalTecnico.FirstOrDefault(l => l.Id == id);
            if (lavoro is not null)
            {
                lavoriAggiuntiDalTecnico.Remove(lavoro);
                RivediStatoSuModificaLavori();
                RaiseEventNotificaHost();
            }
        }

        public void AggiungiLavoroPneumatici(MarcaPneumatico marca, Maybe<string> modello, Maybe<string> cai, CategoriaPneumatico categoria, MisuraPneumatico misuraPneumatico, Maybe<string> dot, Maybe<Note> commento,
                                Maybe<Importo> prezzoUnitario, QuantitaIntera quantita, Maybe<Addetto> addetto, Maybe<Ponte> ponte, Addetto addettoCorrente)
        {
            Identity idLavoro = Identity.NewIdentity();
            // The description joins the brand, an optional model preceded by a space, a space, and
            // the size. Example: brand M with no model and size S gives "M S".
            var lavoro = new Lavoro(
                idLavoro,
                CategoriaLavoro.Pneumatici,
                new Nothing<string>(),
                new Nothing<CodiceEsterno>(),
                $"{marca}{modello.Match(m => " " + m, string.Empty)} {misuraPneumatico}",
                commento,
                new Nothing<int>(),
                prezzoUnitario,
                Quantita.From(quantita.Value).ToMaybe(),
                addetto,
                ponte,
                false);
            lavori.Add(lavoro);
            // One PneumaticoVenduto is created per unit, all linked to the same job. A quantity of
            // 4 yields 4 records.
            for (int c = 0; c < quantita.Value; c++)
            {
                pneumaticiVenduti.Add(new PneumaticoVenduto(
                    Identity.NewIdentity(),
                    marca,
                    modello,
                    categoria,
                    cai,
                    misuraPneumatico,
                    dot,
                    lavoro
                ));
            }
            
            Vendita = PneumaticiVenduti.Any();

            // With quantity 0 the job is still added but no tyres are recorded. Vendita then
            // reflects only earlier sales and VenditaGestita stays unchanged.
            if (quantita.Value > 0)
            {
                VenditaGestita = false;
            }

            RivediStatoSuModificaLavori();
            // The first-save signature uses addettoCorrente, the caller, not the addetto assigned
            // to the job.
            FirmaPrimoSalvataggio.IfHasNotValueDo(() => FirmaPrimoSalvataggio = FirmaAddetto.Firma(addettoCorrente).ToMaybe());
            RaiseEventNotificaHost();
        }
    }
}

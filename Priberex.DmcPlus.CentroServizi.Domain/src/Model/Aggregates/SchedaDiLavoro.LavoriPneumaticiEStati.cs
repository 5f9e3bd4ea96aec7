/*
 * Part of the work-sheet aggregate that keeps its jobs and tyre lists consistent and moves the
 * sheet through its states. Editing a tyre job either rebuilds that job's sold tyres when the
 * quantity changes or updates its tyres in place, and then rewrites the job itself. The ERP import
 * wipes the jobs and sold tyres and rebuilds them from ERP rows. The lavori, pneumaticiVenduti,
 * pneumaticiInUso and pneumaticiSmontati lists are the shared state, and Vendita and
 * VenditaGestita are derived from the sold tyres after each rebuild. Most mutators end by calling
 * RaiseEventNotificaHost.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Contracts;
using Priberex.DmcPlus.CentroServizi.Contracts.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates
{
    public partial class SchedaDiLavoro : RaiseEventsAuditedAggregateRoot, IGestioneVersioni
    {
        /// <summary>
        /// Sincronizzazione dei dati del lavoro e anche del pneumatico.
        /// </summary>
        public void ModificaLavoroPneumatici(
            Identity idLavoro
            , MarcaPneumatico marca
            , Maybe<string> modello
            , Maybe<string> cai
            , CategoriaPneumatico categoria
            , MisuraPneumatico misuraPneumatico
            , Maybe<string> dot
            , Maybe<Note> commento
            , Maybe<Importo> prezzoUnitario
            , QuantitaIntera quantita
            , Maybe<Addetto> addetto
            , Maybe<Ponte> ponte)
        {
            // An unknown idLavoro makes the whole method a no-op: nothing changes and no event is
            // raised.
            var lavoro = lavori.FirstOrDefault(l => l.Id == idLavoro);
            if (lavoro != null)
            {
                // A job without a quantity counts as zero. Example: if the job holds 2 and
                // quantita is 4, the tyres are rebuilt; if the job has no quantity and quantita is
                // 0, the in-place branch runs instead.
                if (quantita.Value != lavoro.Quantita.Else(Quantita.Zero).Value)
                {
                    // CASO: Sovrascrittura dei Pneumatici Venduto con la nuova quantita
                    // Non ci sono pneumatici venduti: quindi la gestione è disabilitata
                    if (PneumaticiVenduti.All(x => x.IdLavoro == lavoro.Id))
                    {
                        // All is also true on an empty list, so the flag is cleared whenever no
                        // sold tyre belongs to another job.
                        VenditaGestita = false;
                    }

                    // Tyres of this job are removed from all three lists before rebuilding, and
                    // only sold tyres are recreated below. Tyres with no IdLavoro compare as
                    // Identity.Empty and so are kept.
                    pneumaticiVenduti.RemoveAll(x => x.IdLavoro == lavoro.Id);
                    pneumaticiInUso.RemoveAll(x => x.IdLavoro.Else(Identity.Empty) == lavoro.Id);
                    pneumaticiSmontati.RemoveAll(x => x.IdLavoro.Else(Identity.Empty) == lavoro.Id);

                    // One sold tyre is added per unit, each with a new identity and the same data.
                    // With quantita 4 the job ends with four sold tyres; with 0 it ends with none.
                    for (var i = 0; i < quantita.Value; i++)
                    {
                        pneumaticiVenduti.Add(
                            new(
                                id: Identity.NewIdentity(),
                                marca: marca,
                                modello: modello,
                                categoria: categoria,
                                cai: cai,
                                misura: misuraPneumatico,
                                dot: dot,
                                lavoro: lavoro));
                    }

                    // Se la SDL è in vendita
                    Vendita = PneumaticiVenduti.Any();
                }
                else
                {
                    // With an unchanged quantity the existing tyres keep their identities and only
                    // their data are overwritten, in the sold, in-use and removed lists alike;
                    // ToList takes a snapshot before ForEach runs.
                    pneumaticiVenduti
                        .Where(x => x.IdLavoro == lavoro.Id)
                        .ToList()
                        .ForEach(p =>
                        {
                            p.Modifica(
                                marca: marca
                              , modello: modello
                              , cai: cai
                              , categoria: categoria
                              , misura: misuraPneumatico
                              , dot: dot);
                        });

                    // 2 Modifica in "In Uso"
                    pneumaticiInUso
                        .Where(x => x.IdLavoro.Else(Identity.Empty) == lavoro.Id)
                        .ToList()
                        .ForEach(p =>
                        {
                            p.Modifica(
                                marca: marca
                              , modello: modello
                              , cai: cai
                              , categoria: categoria
                              , misura: misuraPneumatico
                              , dot: dot);
                        });

                    // 3 Modifica in "Smontati"
                    pneumaticiSmontati
                        .Where(x => x.IdLavoro.Else(Identity.Empty) == lavoro.Id)
                        .ToList()
                        .ForEach(p =>
                        {
                            p.Modifica(
                                marca: marca
                              , modello: modello
                              , cai: cai
                              , categoria: categoria
                              , misura: misuraPneumatico
                              , dot: dot);
                        });
                }

                // The description is taken from the first sold tyre of the job, or is empty when
                // the job has none (for example after a quantity of zero); the change-of-job
                // argument is always Nothing here.
                lavoro.Modifica(
                    descrizione: pneumaticiVenduti.FirstOrDefault(x => x.IdLavoro == lavoro.Id)?.ToString() ?? string.Empty,
                    commento: commento,
                    prezzoUnitario: prezzoUnitario,
                    quantita: Quantita.From(quantita.Value).ToMaybe(),
                    addetto: addetto,
                    ponte: ponte,
                    cambioLavoro: new Nothing<ModificaCambioLavoro>());

                // Raised on both branches, once the tyres and the job have been rewritten.
                RaiseEventNotificaHost();
            }
        }

        /// <summary>
        /// Importazione Lavori e Pneumatici da Erp
        /// </summary>
        /// <param name="lavoriErp">lavori da inserire dopo la cancellazione dei precedenti</param>
        /// <param name="cambioStagionale">flag di cambio gomme</param>
        /// <param name="solaLettura">flag di sola lettura</param>
        public void InserisciLavoriErpPneumatici(IEnumerable<ApiLavoroErpPneumaticiVenduto> lavoriErp, bool cambioStagionale, bool solaLettura)
        {
            var notificationHandler = new SchedaDiLavoroErrorNotificationHandler();
            // The state check runs inside a notification context from the error handler. Only
            // InConsegna and Terminata report the invalid-state notification, and the import below
            // runs after that context is disposed.
            using (var context = notificationHandler.CreateContext())
            {
                if (Stato == StatoSchedaDiLavoro.InConsegna || Stato == StatoSchedaDiLavoro.Terminata)
                {
                    notificationHandler.HandleStatoSchedaNonValidoPerOperazioneRichiesta(context);
                }
            }

            // Only jobs and sold tyres are cleared; in-use and removed tyres are left untouched.
            lavori.Clear();
            pneumaticiVenduti.Clear();

            CambioStagionale = cambioStagionale;
            // The seasonal-change handling flag is reset on every import, whatever
            // cambioStagionale says.
            CambioStagionaleGestito = false;
            LavoriEPneumaticiInSolaLettura = solaLettura;
            foreach (var l in lavoriErp)
            {
                // Each ERP row gets a new identity and is created with cambioStagionale false,
                // independent of the sheet-level flag set above.
                var lav = new Lavoro(
                    id: Identity.NewIdentity(),
                    categoria: l.CategoriaLavoro,
                    categoriaErp: l.CategoriaErp,
                    codiceArticolo: l.CodiceArticolo,
                    descrizione: l.Descrizione,
                    commento: l.Commento,
                    numeroRigaErp: l.NumeroRiga,
                    prezzoUnitario: l.PrezzoUnitario,
                    quantita: l.Quantita,
                    addetto: l.Addetto,
                    ponte: l.Ponte,
                    cambioStagionale: false);

                lavori.Add(lav);
                foreach (var pneu in l.PneumaticoVenduto)
                {
                    // Each sold tyre is linked to the job just built and keeps the Montato flag it
                    // had in ERP.
                    pneumaticiVenduti.Add(new(
                        id: Identity.NewIdentity(),
                        marca: pneu.Marca,
                        modello: pneu.Modello,
                        categoria: pneu.Categoria,
                        cai: pneu.Cai,
                        misura: pneu.Misura,
                        dot: pneu.Dot,
                        lavoro: lav,
                        montato: pneu.Montato));
                }
            }

            // Calcolo automatico
            Vendita = PneumaticiVenduti.Any();

            // Flag: la vendita è gestita se tutti i pneumatici venduti sono montati
            VenditaGestita = PneumaticiVenduti.All(p => p.Montato);

            // With an empty import, VenditaGestita above still ends up true, because All over no
            // tyres is true; the event is raised only when at least one ERP row was supplied.
            if (lavoriErp.Count() > 0)
            {
                RaiseEvent(new LavoriAggiuntiSchedaDiLavoroEvent());
            }
        }

        public void AssegnaTemplateMasterCheck(TemplateMasterCheck templateMasterCheck)
        {
            // The template is assigned only while the sheet is Inserita and only if it differs, so
            // reassigning the same template raises no event.
            if (templateMasterCheck.Id != IdTemplateMasterCheck && Stato == StatoSchedaDiLavoro.Inserita)
            {
                IdTemplateMasterCheck = templateMasterCheck.Id;
                RaiseEvent(new TemplateMasterCheckAssegnatoSchedaDiLavoroEvent());
            }
        }

        public void SetDataProssimaRevisione(YearMonth yearMonth)
        {
            // Overwrites any previous value and notifies the host.
            DataProssimaRevisione = yearMonth.ToMaybe();
            RaiseEventNotificaHost();
        }

        public void SetKilometriAttuali(Kilometri kilometri)
        {
            KilometriAttuali = kilometri.ToMaybe();
            RaiseEventNotificaHost();
        }

        public void ValidaKilometriAttuali(Kilometri kilometri, Addetto addetto)
        {
            // Setting the kilometres first means the host notification precedes the validation
            // event that carries the value and the operator id.
            SetKilometriAttuali(kilometri);
            RaiseEvent(new ChilometriImpostatiDaMasterCheckPerValidazioneEvent(kilometri.Value, addetto.Id.Value));
        }

        public void AggiornaVersioning(Maybe<string> crmVersion, Maybe<string> erpVersion)
        {
            // Both versions are stored exactly as given, including Nothing, and no event is
            // raised.
            CrmVersion = crmVersion;
            ErpVersion = erpVersion;
        }

        private void SpostaInVeicoliDaFare()
        {
            // L'operazione è consentita solo nei seguenti stati
            using (CreaNotificationContextPerSpostareSchedaDiLavoroInVeicoliDaFare()) { }

            // The notification context above is created and disposed before this line, so its
            // state checks apply before the state changes.
            Stato = StatoSchedaDiLavoro.DaFare;

            RaiseEvent(new SchedaDiLavoroInStatoDaFareEvent());
            RaiseEventNotificaHost();
        }

        public void SpostaInVeicoliDaFare(Addetto addetto)
        {
            // The state change and its events happen before the signatures are recorded.
            SpostaInVeicoliDaFare();

            var firma = FirmaAddetto.Firma(addetto).ToMaybe();

            // The first-save signature is set only when it is still empty, while the move
            // signature is overwritten on every call.
            FirmaPrimoSalvataggio.IfHasNotValueDo(() => FirmaPrimoSalvataggio = firma);
            FirmaSpostamentoInVeicoliDaFare = firma;
        }

        public void SpostaInVeicoliInSvolgimento()
        {
            // From any other state nothing changes, but the host is still notified.
            if (Stato == StatoSchedaDiLavoro.DaFare)
            {
                Stato = StatoSchedaDiLavoro.InSvolgimento;
                RaiseEvent(new SchedaDiLavoroInStatoInSvolgimentoEvent());
            }

            RaiseEventNotificaHost();
        }

        public void PreparaPerTerminaLight()
        {
            // Only DaFare moves straight to InConsegna, and without the InConsegna event and
            // signature that CompletaLavori records.
            if (Stato == StatoSchedaDiLavoro.DaFare)
            {
                Stato = StatoSchedaDiLavoro.InConsegna;
            }

            RaiseEventNotificaHost();
        }

        /// <summary>
        /// Recomputes the state after jobs change. Example: an InConsegna sheet with one unexecuted
        /// technician job and no additional jobs goes back to InSvolgimento, and the later checks
        /// leave it there.
        /// </summary>
        private void RivediStatoSuModificaLavori()
        {
            if (Stato == StatoSchedaDiLavoro.Terminata)
            {
                return;
            }

            if (Stato == StatoSchedaDiLavoro.Terminata || Stato == StatoSchedaDiLavoro.InConsegna)
            {
                // A sheet in delivery whose regular, technician-added and additional jobs are all
                // executed keeps its state.
                if (Lavori.All(l => l.Eseguito)
                    && LavoriAggiuntiDalTecnico.All(l => l.Eseguito)
                    && LavoriAddizionali.All(l => l.Eseguito))
                {
                    return;
                }

                // Se c'è da eseguire qualche lavoro addizionale
                if (LavoriAddizionali.Any())
                {
                    Stato = StatoSchedaDiLavoro.LavoriAddizionali;
                }
                else
                {
                    Stato = StatoSchedaDiLavoro.InSvolgimento;
                }
            }

            // These two checks keep InSvolgimento and LavoriAddizionali matched to whether any
            // additional jobs exist, whichever branch ran above.
            if (Stato == StatoSchedaDiLavoro.LavoriAddizionali && !LavoriAddizionali.Any())
            {
                Stato = StatoSchedaDiLavoro.InSvolgimento;
            }

            if (Stato == StatoSchedaDiLavoro.InSvolgimento && LavoriAddizionali.Any())
            {
                Stato = StatoSchedaDiLavoro.LavoriAddizionali;
            }
        }

        public void CompletaLavori(Addetto addetto)
        {
            // The notification context is created and disposed before any state change, as in
            // SpostaInVeicoliDaFare.
            using (CreaNotificationContextPerCompletaLavori()) { }

            // A Terminata sheet keeps its state and signature, but the host is still notified.
            if (Stato != StatoSchedaDiLavoro.Terminata)
            {
                Stato = StatoSchedaDiLavoro.InConsegna;
                FirmaSpostamentoInConsegna = FirmaAddetto.Firma(addetto).ToMaybe();
                RaiseEvent(new SchedaDiLavoroInStatoInConsegnaEvent());
            }

            RaiseEventNotificaHost();
        }
    }
}

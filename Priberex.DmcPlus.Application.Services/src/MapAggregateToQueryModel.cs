/*
 * Builds flat query models from the service-centre domain aggregates and entities, turning
 * optional domain values into empty strings or null and value objects into their codes. MapCliente
 * and MapVeicolo build customer and vehicle records, and MapVeicolo nests the customer record
 * inside the vehicle. MapMasterCheckTerminato nests that vehicle record and adds one entry per
 * tyre, brake, lamp and custom control, each carrying the detected problems that match it.
 * MapSchedaLavoroLavoriPneumatici flattens a work sheet into its three kinds of jobs and its tyres
 * sorted by where they end up. No state is kept between calls: every method reads only its
 * arguments and returns a fresh object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using NodaTime;
using NodaTime.Extensions;
using DomainEntities = Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Lavoro = Priberex.DmcPlus.CentroServizi.Contracts.QueryModels.Lavoro;
using LavoroAddizionale = Priberex.DmcPlus.CentroServizi.Contracts.QueryModels.LavoroAddizionale;
using LavoroAggiuntoDalTecnico = Priberex.DmcPlus.CentroServizi.Contracts.QueryModels.LavoroAggiuntoDalTecnico;
using PneumaticoBase = Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoBase;
using PneumaticoVenduto = Priberex.DmcPlus.CentroServizi.Contracts.QueryModels.PneumaticoVenduto;
using PneumaticoInUso = Priberex.DmcPlus.CentroServizi.Contracts.QueryModels.PneumaticoInUso;
using PneumaticoInDeposito = Priberex.DmcPlus.CentroServizi.Contracts.QueryModels.PneumaticoInDeposito;
using PneumaticoSmaltito = Priberex.DmcPlus.CentroServizi.Contracts.QueryModels.PneumaticoSmaltito;
using PneumaticoCliente = Priberex.DmcPlus.CentroServizi.Contracts.QueryModels.PneumaticoCliente;

namespace Priberex.DmcPlus.Application.Services
{
    /// <summary>
    /// Stateless mapper with no fields; every method allocates and fills a new query model, so
    /// results are never shared between calls.
    /// </summary>
    internal static class MapAggregateToQueryModel
    {
        /// <summary>
        /// Returns a customer record stamped with the centre code; the B2C or B2B sub-object is
        /// filled according to the customer type, and the other stays unset.
        /// </summary>
        internal static ClienteDmcQueryModel MapCliente(Centro centro, Cliente cliente)
        {
            // Privacy is either true or null, never false. The signing date is null unless the
            // answer is Accepted and a date is present; an accepted answer with no date still
            // yields Privacy true and a null date. Missing CRM/ERP codes and versions become empty
            // strings, and the aggregate Version is turned into a string.
            var dmc = new ClienteDmcQueryModel
            {
                Identificativo = new Identificativo(
                    cliente.Id.Value,
                    cliente.CodiceCrm.Match(c => c.Codice, string.Empty),
                    cliente.CodiceErp.Match(c => c.Codice, string.Empty),
                    cliente.Version.ToString(),
                    cliente.CrmVersion.Else(string.Empty),
                    cliente.ErpVersion.Else(string.Empty)),
                TipoCliente = cliente.Tipo.Codice,
                Privacy = cliente.InformativaPrivacy.Risposta == TipoRispostaInformativaPrivacy.Accettata ? true : null,
                DataSottoscrizionePrivacy = cliente.InformativaPrivacy.Risposta != TipoRispostaInformativaPrivacy.Accettata ? default(DateTime?) :
                    cliente.InformativaPrivacy.DataAccettazione.Match(d => d.ToDateTimeUnspecified(), default(DateTime?)),
                DataUltimaModifica = cliente.LastModifiedDate.ToDateTimeUtc(),
                CodiceCentro = centro.CodiceCentro.Codice
            };

            // Any type other than B2C takes the B2B branch, so a new customer type would be mapped
            // as a company.
            if (cliente.Tipo == TipoCliente.B2C)
            {
                // ForceGetValue is called without checking for a value first, so this branch
                // depends on every B2C customer carrying a B2C anagrafica.
                var anagrafica = cliente.AnagraficaB2C.ForceGetValue();
                // Surname is copied as it is, while every optional contact field collapses to an
                // empty string, so a consumer cannot tell a missing value from an empty one.
                dmc.ClienteB2C = new()
                {
                    Cognome = anagrafica.Cognome,
                    Nome = anagrafica.Nome.Else(string.Empty),
                    Cellulare = anagrafica.Cellulare.Else(string.Empty),
                    Cap = anagrafica.Cap.Else(string.Empty),
                    Comune = anagrafica.Comune.Else(string.Empty),
                    Email = anagrafica.Email.Match(e => e.IndirizzoEmail, string.Empty),
                    Indirizzo = anagrafica.Indirizzo.Else(string.Empty),
                    Provincia = anagrafica.Provincia.Else(string.Empty),
                    Nazione = anagrafica.Nazione.Else(string.Empty),
                    Telefono = anagrafica.Telefono.Else(string.Empty)
                };
            }
            else
            {
                // Same reliance as the B2C branch: the B2B anagrafica is read without a presence
                // check.
                var anagrafica = cliente.AnagraficaB2B.ForceGetValue();
                // PartitaIva falls back to an empty string when absent; the company name is copied
                // as it is.
                dmc.ClienteB2B = new()
                {
                    RagioneSociale = anagrafica.RagioneSociale,
                    PartitaIva = anagrafica.PartitaIva.Else(string.Empty),
                    Cellulare = anagrafica.Cellulare.Else(string.Empty),
                    Cap = anagrafica.Cap.Else(string.Empty),
                    Comune = anagrafica.Comune.Else(string.Empty),
                    Email = anagrafica.Email.Match(e => e.IndirizzoEmail, string.Empty),
                    Indirizzo = anagrafica.Indirizzo.Else(string.Empty),
                    Provincia = anagrafica.Provincia.Else(string.Empty),
                    Nazione = anagrafica.Nazione.Else(string.Empty),
                    Telefono = anagrafica.Telefono.Else(string.Empty)
                };

                // The Referente is built only when the company has one; otherwise
                // ClienteB2B.Referente keeps whatever the query model's constructor gave it. Here
                // the email fallback is a lambda, which yields the same empty string as the value
                // overloads used elsewhere.
                anagrafica.Referente.IfHasValueDo(r => dmc.ClienteB2B.Referente = new()
                {
                    Ruolo = r.Ruolo.Else(string.Empty),
                    Nome = r.Nome.Else(string.Empty),
                    Cognome = r.Cognome,
                    Email = r.Email.Match(e => e.IndirizzoEmail, () => string.Empty),
                    Cellulare = r.Cellulare.Else(string.Empty),
                    Telefono = r.Telefono.Else(string.Empty)
                });
            }

            // The record is returned with the base fields and exactly one of the two anagrafica
            // sub-objects set.
            return dmc;
        }

        /// <summary>
        /// Builds the vehicle record and embeds a full customer record from MapCliente, so the same
        /// centre is stamped on both. The fuel type list is only used to turn the fuel id into its
        /// code.
        /// </summary>
        internal static VeicoloDmcQueryModel MapVeicolo(Centro centro, Veicolo veicolo, Cliente cliente, IEnumerable<TipoAlimentazioneQueryModel> tipiAlimentazione)
        {
            // Targa and the vehicle type code are read directly; the identifier follows the same
            // CRM/ERP empty-string rules as the customer.
            var dmc = new VeicoloDmcQueryModel
            {
                Identificativo = new Identificativo(
                    veicolo.Id.Value,
                    veicolo.CodiceCrm.Match(c => c.Codice, string.Empty),
                    veicolo.CodiceErp.Match(c => c.Codice, string.Empty),
                    veicolo.Version.ToString(),
                    veicolo.CrmVersion.Else(string.Empty),
                    veicolo.ErpVersion.Else(string.Empty)),
                TipoVeicolo = veicolo.Tipo.Codice,
                DataUltimaModifica = veicolo.LastModifiedDate.ToDateTimeUtc(),
                Targa = veicolo.Targa.Valore,
                CodiceCentro = centro.CodiceCentro.Codice,
                Cliente = MapCliente(centro, cliente)
            };

            // The fleet manager is added only when present. Its PartitaIva is always an empty
            // string here, whatever the domain holds.
            veicolo.Gestore.IfHasValueDo(c => dmc.Gestore = new()
            {
                Cognome = c.Cognome,
                Nome = c.Nome,
                Email = c.Email.Match(a => a.IndirizzoEmail, string.Empty),
                Telefono = c.Telefono.Else(string.Empty),
                Cellulare = c.Cellulare.Else(string.Empty),
                RagioneSociale = c.RagioneSociale,
                PartitaIva = string.Empty
            });

            // The driver sub-object carries only names, phone and email, and is left unset when
            // the vehicle has no driver.
            veicolo.Driver.IfHasValueDo(c => dmc.Driver = new()
            {
                Cognome = c.Cognome,
                Nome = c.Nome,
                Telefono = c.Telefono.Else(string.Empty),
                Email = c.Email.Match(a => a.IndirizzoEmail, string.Empty)
            });

            // All technical details are filled only when the Informazioni block exists; if it is
            // absent, every field below keeps its default and the registration dates stay unset.
            veicolo.Informazioni.IfHasValueDo(i =>
            {
                // Nullable numeric and boolean fields are set to null when absent, not to zero or
                // false.
                dmc.RichiamoPerInversione = i.RichiamiPerLeInversioni.Match(x => x, default(bool?));
                dmc.Cilindrata = i.Cilindrata.Match(x => x, default(int?));
                // The fuel id is looked up by a linear search in tipiAlimentazione. An absent id
                // and an id with no matching entry both give an empty string rather than an error.
                dmc.Alimentazione = i.IdTipoAlimentazione.Match(x => tipiAlimentazione.FirstOrDefault(t => t.Id == x.Value)?.Codice ?? string.Empty, () => string.Empty);
                dmc.Marca = i.Marca.Else(string.Empty);
                dmc.Modello = i.Modello.Else(string.Empty);
                dmc.Motorizzazione = i.Motorizzazione.Else(string.Empty);
                dmc.NumeroTelaio = i.NumeroTelaio.Else(string.Empty);
                // Kilometre value objects are unwrapped to int?; for the service interval only its
                // kilometre part is kept.
                dmc.Km = i.KilometriAttuali.Match(x => x.Value, default(int?));
                dmc.KmIntervalloTagliando = i.IntervalloTagliando.Match(x => x.Kilometri.Value, default(int?));
                dmc.KmPercorrenzaAnnui = i.KilometriPercorrenzaAnnui.Match(x => x.Value, default(int?));
                // Registration and next-inspection dates keep only year and month and are pinned
                // to day 1, so a date in month M of year Y always becomes day 1 of M/Y.
                i.DataImmatricolazione.IfHasValueDo(d => dmc.DataImmatricolazione = new DateTime(d.Year, d.Month, 1));
                i.DataProssimaRevisione.IfHasValueDo(d => dmc.DataProssimaRevisione = new DateTime(d.Year, d.Month, 1));
                // The wear level and its description are read without an optional check, so they
                // are set whenever Informazioni exists.
                dmc.LivelloConsumoPneumaticiFreniValore = i.LivelloConsumoPneumaticiFreni.Livello;
                dmc.LivelloConsumoPneumaticiFreniDescrizione = i.LivelloConsumoPneumaticiFreni.Descrizione;
            });

            return dmc;
        }

        /// <summary>
        /// Builds the finished master-check report. The sheet header comes from the summary query
        /// model, while the controls come from the domain master check and are paired with tyre
        /// summaries and detected problems passed in by the caller.
        /// </summary>
        internal static ApiMasterCheckTerminatoDmcQueryModel MapMasterCheckTerminato(
            Centro centro,
            RiepilogoSchedaDiLavoroApiQueryModel scheda,
            IEnumerable<RiepilogoProblemaRilevatoSchedaDiLavoroApiQueryModel> problemiRilevati,
            IEnumerable<RiepilogoPneumaticoInUsoSchedaDiLavoroApiQueryModel> pneumaticiInUso,
            IEnumerable<RiepilogoPneumaticoSmontatoSchedaDiLavoroApiQueryModel> pneumaticiSmontati,
            Cliente cliente,
            Veicolo veicolo,
            MasterCheck masterCheck,
            IEnumerable<TipoAlimentazioneQueryModel> tipiAlimentazione
            )
        {
            // A missing end date becomes default(DateTime), the minimum DateTime value, not null.
            // The registration date is computed here as well as inside Veicolo, using the same
            // day-1 rounding; Bind flattens the optional Informazioni and its optional date into
            // one optional.
            var masterCheckTerminato = new ApiMasterCheckTerminatoDmcQueryModel
            {
                SchedaLavoroDmcId = scheda.Identificativo.DmcId ?? string.Empty,
                SchedaLavoroCrmId = scheda.Identificativo.CrmId ?? string.Empty,
                MasterCheckDmcId = masterCheck.Id.Value.ToString(),
                CodiceCentro = centro.CodiceCentro.Codice,
                DataTermineSchedaLavoro = scheda.DataTermine ?? default(DateTime),
                Km = scheda.KmAttuali,
                DataProssimaRevisione = scheda.DataProssimaRevisione,
                DataImmatricolazione = veicolo.Informazioni.Bind(x => x.DataImmatricolazione)
                                                       .Match(d => new DateTime(d.Year, d.Month, 1), () => (DateTime?)null),
                Veicolo = MapVeicolo(centro, veicolo, cliente, tipiAlimentazione),
                ControlliPneumatici = new()
            };

            // This filter is a deferred LINQ query, so it is re-run against problemiRilevati each
            // time a tyre mapper enumerates it.
            var problemiMasterCheckPneumatici = problemiRilevati.Where(x => x.TipoModelloControlloMasterCheck == TipoModelloControlloMasterCheck.Pneumatici.Codice);
            foreach (var controllo in masterCheck.ControlloPneumatici.ControlliPneumaticiInUso)
            {
                // Each tyre control is paired with the in-use tyre summary whose Id matches;
                // IdPneumatico is dereferenced with the null-forgiving operator, so every control
                // here is expected to carry a tyre id.
                var pneumatico = pneumaticiInUso.FirstOrDefault(p => p.Id == controllo.IdPneumatico!.Value);
                // A control with no matching tyre summary is skipped silently, so the report can
                // hold fewer tyre entries than the master check has controls.
                if (pneumatico != null)
                {
                    var controlloPneumatico = MapControlloPneumaticoInUsoMasterCheck(controllo, pneumatico, problemiMasterCheckPneumatici);
                    masterCheckTerminato.ControlliPneumatici.ControlliPneumaticiInUso.Add(controlloPneumatico);
                }
            }

            foreach (var controllo in masterCheck.ControlloPneumatici.ControlliPneumaticiSmontati)
            {
                // Removed tyres are matched the same way, but against the removed-tyre summaries.
                var pneumatico = pneumaticiSmontati.FirstOrDefault(p => p.Id == controllo.IdPneumatico!.Value);
                if (pneumatico != null)
                {
                    var controlloPneumatico = MapControlloPneumaticoSmontatoMasterCheck(controllo, pneumatico, problemiMasterCheckPneumatici);
                    masterCheckTerminato.ControlliPneumatici.ControlliPneumaticiSmontati.Add(controlloPneumatico);
                }
            }

            var problemiMasterCheckFreni = problemiRilevati.Where(x => x.TipoModelloControlloMasterCheck == TipoModelloControlloMasterCheck.Freni.Codice);
            // Every brake control becomes an entry; unlike tyres there is no lookup that could
            // drop one.
            foreach (var controllo in masterCheck.ControlloFreni.ControlliFreni)
            {
                masterCheckTerminato.ControlliFreni.Add(MapControlloFreniMasterCheck(controllo, problemiMasterCheckFreni));
            }

            var problemiMasterCheckLampade = problemiRilevati.Where(x => x.TipoModelloControlloMasterCheck == TipoModelloControlloMasterCheck.Lampade.Codice);
            // Each lamp position becomes one entry, holding all the individual checks for that
            // position.
            foreach (var controllo in masterCheck.ControlloLampade.Lampade)
            {
                masterCheckTerminato.ControlliLampade.Add(MapControlloLampadeMasterCheck(controllo, problemiMasterCheckLampade));
            }

            // Only controls of the Custom type are mapped as generic controls. Their problems are
            // matched by control id rather than by control model type.
            foreach (var controllo in masterCheck.Controlli.Where(x => x.Tipo == TipoModelloControlloMasterCheck.Custom))
            {
                // GetValueOrDefault turns a problem with no control id into the default value of
                // its id type, so such a problem only attaches to a control whose id equals that
                // default.
                var problemiMasterCheckGenerici = problemiRilevati.Where(x => x.IdControlloMasterCheck.GetValueOrDefault() == controllo.Id.Value);
                masterCheckTerminato.ControlliGenerici.Add(MapControlloGenericoMasterCheck(controllo, problemiMasterCheckGenerici));
            }

            return masterCheckTerminato;
        }

        /// <summary>
        /// Combines the summary of an in-use tyre with its condition and electronic valve outcomes
        /// and the problems found at its position.
        /// </summary>
        private static ApiControlloPneumaticoInUsoQueryModel MapControlloPneumaticoInUsoMasterCheck(ControlloPneumatico controllo,
            RiepilogoPneumaticoInUsoSchedaDiLavoroApiQueryModel pneumatico,
            IEnumerable<RiepilogoProblemaRilevatoSchedaDiLavoroApiQueryModel> problemiRilevati
            )
        {
            // Descriptive tyre data comes from the summary query model, while only the condition
            // type code comes from the domain control.
            var controlloPneumatico = new ApiControlloPneumaticoInUsoQueryModel
            {
                Categoria = pneumatico.Categoria,
                Dot = pneumatico.Dot,
                Marca = pneumatico.Marca,
                Modello = pneumatico.Modello,
                Posizione = pneumatico.Posizione,
                Misura = pneumatico.Misura,
                Usura = pneumatico.Usura,
                CondizionePneumatico = new()
                {
                    Tipo = controllo.CondizionePneumatico.Tipo.Codice
                }
            };

            // The negative-outcome block is created only when the domain has one, so a positive
            // check leaves EsitoNegativo unset. Each reason is copied as text only.
            controllo.CondizionePneumatico.EsitoNegativo.IfHasValueDo(e =>
            {
                controlloPneumatico.CondizionePneumatico.EsitoNegativo = new();
                e.Commento.IfHasValueDo(n => controlloPneumatico.CondizionePneumatico.EsitoNegativo.Commento = n.Valore);
                e.MotivazioniEsitoNegativo.ForEach(m => controlloPneumatico.CondizionePneumatico.EsitoNegativo.MotivazioniEsitoNegativo.Add(new()
                {
                    Testo = m.Testo
                }));
            });

            // The valve condition is always created, even when only its type code is known.
            controlloPneumatico.CondizioneValvolaElettronica = new()
            {
                Tipo = controllo.CondizioneValvolaElettronica.Tipo.Codice
            };

            controllo.CondizioneValvolaElettronica.EsitoNegativo.IfHasValueDo(e =>
            {
                controlloPneumatico.CondizioneValvolaElettronica.EsitoNegativo = new();
                e.Commento.IfHasValueDo(n => controlloPneumatico.CondizioneValvolaElettronica.EsitoNegativo.Commento = n.Valore);
                e.MotivazioniEsitoNegativo.ForEach(m => controlloPneumatico.CondizioneValvolaElettronica.EsitoNegativo.MotivazioniEsitoNegativo.Add(new()
                {
                    Testo = m.Testo
                }));
            });

            // The list is filtered to tyre problems again, so an unfiltered list gives the same
            // result. A problem attaches only when its position is non-blank, equals this tyre's
            // position and its tyre type is InUso; for example, a problem at position P with InUso
            // type joins the tyre at P, while one at P with SecondoTreno type does not.
            problemiRilevati.Where(p => p.TipoModelloControlloMasterCheck == TipoModelloControlloMasterCheck.Pneumatici.Codice).ToList().ForEach(p =>
            {
                if (!string.IsNullOrWhiteSpace(p.Posizione) && (p.Posizione == pneumatico.Posizione) && p.CodiceTipologiaPneumatico == TipologiaPneumatico.InUso.Codice)
                    controlloPneumatico.ProblemiRilevati.Add(new()
                    {
                        Posizione = p.Posizione,
                        Risposta = p.Risposta,
                        Descrizione = p.DescrizioneRisposta,
                        DescrizioneTipologiaControllo = p.DescrizioneTipologiaControllo,
                        DescrizionePosizioneControllo = p.DescrizionePosizioneControllo,
                        CodiceControllo = p.CodiceControllo,
                    });
            });

            return controlloPneumatico;
        }
        /// <summary>
        /// Same as the in-use mapper but for a removed tyre, which also carries destination and rim
        /// type; problems must have the SecondoTreno tyre type code to attach.
        /// </summary>
        private static ApiControlloPneumaticoSmontatoQueryModel MapControlloPneumaticoSmontatoMasterCheck(ControlloPneumatico controllo,
            RiepilogoPneumaticoSmontatoSchedaDiLavoroApiQueryModel pneumatico,
            IEnumerable<RiepilogoProblemaRilevatoSchedaDiLavoroApiQueryModel> problemiRilevati
            )
        {
            var controlloPneumatico = new ApiControlloPneumaticoSmontatoQueryModel
            {
                Categoria = pneumatico.Categoria,
                Dot = pneumatico.Dot,
                Marca = pneumatico.Marca,
                Modello = pneumatico.Modello,
                Posizione = pneumatico.Posizione,
                Misura = pneumatico.Misura,
                Usura = pneumatico.Usura,
                Destinazione = pneumatico.Destinazione,
                TipoCerchio = pneumatico.TipoCerchio,
                CondizionePneumatico = new()
                {
                    Tipo = controllo.CondizionePneumatico.Tipo.Codice
                }
            };

            // As for in-use tyres, the negative outcome and its reasons are copied only when
            // present.
            controllo.CondizionePneumatico.EsitoNegativo.IfHasValueDo(e =>
            {
                controlloPneumatico.CondizionePneumatico.EsitoNegativo = new();
                e.Commento.IfHasValueDo(n => controlloPneumatico.CondizionePneumatico.EsitoNegativo.Commento = n.Valore);
                e.MotivazioniEsitoNegativo.ForEach(m => controlloPneumatico.CondizionePneumatico.EsitoNegativo.MotivazioniEsitoNegativo.Add(new()
                {
                    Testo = m.Testo
                }));
            });

            // The valve condition is always set; its negative block follows only if present.
            controlloPneumatico.CondizioneValvolaElettronica = new()
            {
                Tipo = controllo.CondizioneValvolaElettronica.Tipo.Codice
            };

            controllo.CondizioneValvolaElettronica.EsitoNegativo.IfHasValueDo(e =>
            {
                controlloPneumatico.CondizioneValvolaElettronica.EsitoNegativo = new();
                e.Commento.IfHasValueDo(n => controlloPneumatico.CondizioneValvolaElettronica.EsitoNegativo.Commento = n.Valore);
                e.MotivazioniEsitoNegativo.ForEach(m => controlloPneumatico.CondizioneValvolaElettronica.EsitoNegativo.MotivazioniEsitoNegativo.Add(new()
                {
                    Testo = m.Testo
                }));
            });

            // Position matching is the same as for in-use tyres; only the tyre type code differs,
            // so a problem with a given position is never attached to both an in-use and a removed
            // tyre.
            problemiRilevati.Where(p => p.TipoModelloControlloMasterCheck == TipoModelloControlloMasterCheck.Pneumatici.Codice).ToList().ForEach(p =>
            {
                if (!string.IsNullOrWhiteSpace(p.Posizione) && (p.Posizione == pneumatico.Posizione) && p.CodiceTipologiaPneumatico == TipologiaPneumatico.SecondoTreno.Codice)
                    controlloPneumatico.ProblemiRilevati.Add(new()
                    {
                        Posizione = p.Posizione,
                        Risposta = p.Risposta,
                        Descrizione = p.DescrizioneRisposta,
                        DescrizioneTipologiaControllo = p.DescrizioneTipologiaControllo,
                        DescrizionePosizioneControllo = p.DescrizionePosizioneControllo,
                        CodiceControllo = p.CodiceControllo,
                    });
            });

            return controlloPneumatico;
        }

        /// <summary>
        /// Maps one wheel's brake check: disc and pad outcomes are optional and are built only when
        /// present, each with its own optional negative block.
        /// </summary>
        private static ApiControlloFreniQueryModel MapControlloFreniMasterCheck(ControlloFrenoRuota controllo,
            IEnumerable<RiepilogoProblemaRilevatoSchedaDiLavoroApiQueryModel> problemiRilevati
            )
        {
            var controlloFreno = new ApiControlloFreniQueryModel
            {
                Tipo = controllo.Tipo.Codice,
                InSostituzione = controllo.InSostituzione,
                PosizionePneumatico = controllo.PosizionePneumatico.Codice,
            };

            // For brakes, the domain negative outcome uses Note and ListaMotivazioniEsitoNegativo,
            // which map onto the same Commento and reason list used for tyres.
            controllo.EsitoControlloDiscoFreno.IfHasValueDo(c =>
            {
                controlloFreno.EsitoControlloDiscoFreno = new()
                {
                    Tipo = c.Tipo.Codice
                };

                c.EsitoNegativo.IfHasValueDo(e =>
                {
                    controlloFreno.EsitoControlloDiscoFreno.EsitoNegativo = new();
                    e.Note.IfHasValueDo(n => controlloFreno.EsitoControlloDiscoFreno.EsitoNegativo.Commento = n.Valore);
                    e.ListaMotivazioniEsitoNegativo.ForEach(m => controlloFreno.EsitoControlloDiscoFreno.EsitoNegativo.MotivazioniEsitoNegativo.Add(new()
                    {
                        Testo = m.Testo
                    }));
                });
            });

            // The pad outcome adds the residual thickness when one was measured; otherwise
            // SpessoreResiduo keeps its default.
            controllo.EsitoControlloPastigliaFreno.IfHasValueDo(c =>
            {
                controlloFreno.EsitoControlloPastigliaFreno = new()
                {
                    Tipo = c.Tipo.Codice
                };

                c.SpessoreResiduo.IfHasValueDo(x => controlloFreno.EsitoControlloPastigliaFreno.SpessoreResiduo = x.Value);

                c.EsitoNegativo.IfHasValueDo(e =>
                {
                    controlloFreno.EsitoControlloPastigliaFreno.EsitoNegativo = new();
                    e.Note.IfHasValueDo(n => controlloFreno.EsitoControlloPastigliaFreno.EsitoNegativo.Commento = n.Valore);
                    e.ListaMotivazioniEsitoNegativo.ForEach(m => controlloFreno.EsitoControlloPastigliaFreno.EsitoNegativo.MotivazioniEsitoNegativo.Add(new()
                    {
                        Testo = m.Testo
                    }));
                });
            });

            // Brake problems are matched on the first character of the wheel position code only,
            // so every wheel whose code starts with the same character receives the same problems.
            // For example, codes XA and XB both match a problem at position X. An empty position
            // code would make Substring throw.
            problemiRilevati.Where(p => p.TipoModelloControlloMasterCheck == TipoModelloControlloMasterCheck.Freni.Codice).ToList().ForEach(p =>
            {
                if (!string.IsNullOrWhiteSpace(p.Posizione) && (p.Posizione == controllo.PosizionePneumatico.Codice.Substring(0, 1)))
                    controlloFreno.ProblemiRilevati.Add(new()
                    {
                        Posizione = p.Posizione,
                        Risposta = p.Risposta,
                        Descrizione = p.DescrizioneRisposta,
                        DescrizioneTipologiaControllo = p.DescrizioneTipologiaControllo,
                        DescrizionePosizioneControllo = p.DescrizionePosizioneControllo,
                        CodiceControllo = p.CodiceControllo,
                    });
            });

            return controlloFreno;
        }
        /// <summary>
        /// Maps one lamp position with its individual lamp checks and the lamp problems recorded
        /// for that exact position code.
        /// </summary>
        private static ApiControlloLampadeQueryModel MapControlloLampadeMasterCheck(ControlloLampada controllo,
            IEnumerable<RiepilogoProblemaRilevatoSchedaDiLavoroApiQueryModel> problemiRilevati
            )
        {
            var controlloLampade = new ApiControlloLampadeQueryModel
            {
                Posizione = new()
                {
                    Codice = controllo.Posizione.Codice,
                    Descrizione = controllo.Posizione.Descrizione
                }
            };

            foreach (var lampada in controllo.Controlli)
            {
                // The check is added to the list before its negative outcome is filled; this works
                // because the list holds a reference to the same object.
                var lmp = new ApiControlloQueryModel
                {
                    Codice = lampada.Codice,
                    TipoEsito = lampada.TipoEsito.Codice
                };
                controlloLampade.Controlli.Add(lmp);

                // Lamp negative outcomes use Note and Motivazioni, copied into the shared Commento
                // and reason list shape.
                lampada.EsitoNegativo.IfHasValueDo(e =>
                {
                    lmp.EsitoNegativo = new();
                    e.Note.IfHasValueDo(n => lmp.EsitoNegativo.Commento = n.Valore);
                    e.Motivazioni.ForEach(m => lmp.EsitoNegativo.MotivazioniEsitoNegativo.Add(new()
                    {
                        Testo = m.Testo
                    }));
                });
            }

            // Unlike brakes, lamp problems must match the full position code, and blank positions
            // never match.
            problemiRilevati.Where(p => p.TipoModelloControlloMasterCheck == TipoModelloControlloMasterCheck.Lampade.Codice).ToList().ForEach(p =>
            {
                if (!string.IsNullOrWhiteSpace(p.Posizione) && (p.Posizione == controllo.Posizione.Codice))
                    controlloLampade.ProblemiRilevati.Add(new()
                    {
                        Posizione = p.Posizione,
                        Risposta = p.Risposta,
                        Descrizione = p.DescrizioneRisposta,
                        DescrizioneTipologiaControllo = p.DescrizioneTipologiaControllo,
                        DescrizionePosizioneControllo = p.DescrizionePosizioneControllo,
                        CodiceControllo = p.CodiceControllo,
                    });
            });

            return controlloLampade;
        }
        /// <summary>
        /// Maps a custom control: its code, text and categories, an optional outcome with optional
        /// measured value and negative reasons, and every problem passed in.
        /// </summary>
        private static ApiControlloGenericoQueryModel MapControlloGenericoMasterCheck(ControlloMasterCheck controllo,
            IEnumerable<RiepilogoProblemaRilevatoSchedaDiLavoroApiQueryModel> problemiRilevati
            )
        {
            var controlloGenerico = new ApiControlloGenericoQueryModel
            {
                Codice = controllo.CodiceControllo,
                Nome = controllo.Testo,
                CategoriaControllo = controllo.CategoriaControllo.Codice,
                CategoriaLavoro = controllo.CategoriaLavoro.Codice
            };

            controllo.Esito.IfHasValueDo(e =>
            {
                controlloGenerico.Esito = new()
                {
                    Tipo = e.Tipo.Codice
                };

                // The unit of measure is read from the outer outcome, not from the value object; a
                // missing value or unit becomes an empty string.
                e.EsitoValore.IfHasValueDo(m => controlloGenerico.Esito.EsitoValore = new()
                {
                    Valore = m.Valore.Else(string.Empty),
                    UnitaMisura = e.UnitaMisura.Match(u => u.Etichetta, string.Empty)
                });

                e.EsitoNegativo.IfHasValueDo(m =>
                {
                    controlloGenerico.Esito.EsitoNegativo = new();
                    m.Commento.IfHasValueDo(n => controlloGenerico.Esito.EsitoNegativo.Commento = n.Valore);
                    // Reasons of a generic negative outcome also carry a position code, unlike the
                    // tyre, brake and lamp reasons.
                    m.MotivazioniEsitoNegativo.ToList().ForEach(x => controlloGenerico.Esito.EsitoNegativo.MotivazioniEsitoNegativo.Add(new()
                    {
                        Testo = x.Testo,
                        Posizione = x.Posizione.Codice
                    }));
                });
            });

            // All supplied problems are attached with no position filter, because the caller has
            // already selected them by control id; a null position becomes an empty string.
            problemiRilevati.ToList().ForEach(p =>
            {
                controlloGenerico.ProblemiRilevati.Add(new()
                {
                    Posizione = p.Posizione ?? string.Empty,
                    Risposta = p.Risposta,
                    Descrizione = p.DescrizioneRisposta,
                    DescrizioneTipologiaControllo = p.DescrizioneTipologiaControllo,
                    DescrizionePosizioneControllo = p.DescrizionePosizioneControllo,
                    CodiceControllo = p.CodiceControllo,
                });
            });

            return controlloGenerico;
        }

        /// <summary>
        /// Flattens a work sheet into its jobs and its tyres sorted by where they end up. Removed
        /// tyres are split by destination into three lists; a removed tyre whose destination is
        /// none of the three values tested here appears in none of them.
        /// </summary>
        internal static LavoriPneumaticiDmcQueryModel MapSchedaLavoroLavoriPneumatici(Centro centro, SchedaDiLavoro scheda)
        {
            var lavoriPneumatici = new LavoriPneumaticiDmcQueryModel
            {
                Identificativo = new Identificativo(
                    scheda.Id.Value,
                    scheda.CodiceCrm.Match(c => c.Codice, string.Empty),
                    scheda.CodiceErp.Match(c => c.Codice, string.Empty),
                    scheda.Version.ToString(),
                    scheda.CrmVersion.Else(string.Empty),
                    scheda.ErpVersion.Else(string.Empty)),
                CodiceCentro = centro.CodiceCentro.Codice,
                Stato = scheda.Stato.Codice
            };

            // The three job lists are filled only when the sheet has entries of that kind, so the
            // lists keep their initial contents otherwise.
            if (scheda.Lavori.Count > 0)
                lavoriPneumatici.Lavori.AddRange(CreaLavori(scheda));

            if (scheda.LavoriAddizionali.Count > 0)
                lavoriPneumatici.LavoriAddizionali.AddRange(CreaLavoriAddizionali(scheda));

            if (scheda.LavoriAggiuntiDalTecnico.Count > 0)
                lavoriPneumatici.LavoriAggiuntiDalTecnico.AddRange(CreaLavoriAggiuntiDalTecnico(scheda));

            foreach (var p in scheda.PneumaticiInUso)
                lavoriPneumatici.PneumaticiInUso.Add(MapPneumaticoInUso(p));

            // Removed tyres headed for disposal go to PneumaticiSmaltiti, which carries no wear or
            // position data.
            foreach (var p in scheda.PneumaticiSmontati.Where(x => x.Destinazione == DestinazionePneumaticoSmontato.Smaltimento))
                lavoriPneumatici.PneumaticiSmaltiti.Add(MapPneumaticoSmaltito(p));

            // The deposit list merges two sources in order: stored tyres not yet used, followed by
            // removed tyres sent to deposit.
            foreach (var p in scheda.PneumaticiInDeposito.Where(x => !x.Utilizzato))
                lavoriPneumatici.PneumaticiInDeposito.Add(MapPneumaticoInDeposito(p));

            foreach (var p in scheda.PneumaticiSmontati.Where(x => x.Destinazione == DestinazionePneumaticoSmontato.Deposito))
                lavoriPneumatici.PneumaticiInDeposito.Add(MapPneumaticoInDepositoDaSmontato(p));

            // Removed tyres returned to the customer get their own list with position and wear.
            foreach (var p in scheda.PneumaticiSmontati.Where(x => x.Destinazione == DestinazionePneumaticoSmontato.Cliente))
                lavoriPneumatici.PneumaticiCliente.Add(MapPneumaticoCliente(p));

            return lavoriPneumatici;
        }

        /// <summary>
        /// Builds one job entry per sheet job, filling its PneumaticiVenduti from three sources:
        /// sold tyres of that job that are not mounted, removed tyres linked to the job, and in-use
        /// tyres linked to the job.
        /// </summary>
        private static IEnumerable<Lavoro> CreaLavori(SchedaDiLavoro scheda)
        {
            List<Lavoro> Lavori = new();

            foreach (var lv in scheda.Lavori)
            {
                // Optional article code, comment, ERP row, quantity and unit price become an empty
                // string or null; quantity and price are unwrapped to decimal?.
                var lavoro = new Lavoro()
                {
                    Categoria = lv.Categoria.Codice,
                    CategoriaErp = lv.CategoriaErp.Else(string.Empty),
                    CodiceArticolo = lv.CodiceArticolo.Match(a => a.Codice, string.Empty),
                    Descrizione = lv.Descrizione,
                    Commento = lv.Commento.Match(c => c.Valore, string.Empty),
                    NumeroRigaErp = lv.NumeroRigaErp.Match(nr => nr, default(int?)),
                    Quantita = lv.Quantita.Match(q => q.Value, default(decimal?)),
                    ImportoUnitario = lv.PrezzoUnitario.Match(q => q.Value, default(decimal?)),
                    Eseguito = lv.Eseguito
                };

                // Technician name and closing date are set only when the job has an execution
                // signature; the date is converted without a time zone.
                lv.FirmaEsecuzione.IfHasValueDo(r =>
                {
                    lavoro.NomeAddetto = r.NomeAddetto;
                    lavoro.CognomeAddetto = r.CognomeAddetto;
                    lavoro.DataChiusuraLavoro = r.Data.ToDateTimeUnspecified();
                });

                // Sold tyres already mounted are left out here; mounted tyres can still be listed
                // through the in-use loop below when their IdLavoro matches.
                foreach (var p in scheda.PneumaticiVendutiLavoro(lv).Where(p => !p.Montato))
                {
                    lavoro.PneumaticiVenduti.Add(MapPneumaticoVenduto(p));
                }

                // The job id is wrapped with ToMaybe so it can be compared with the optional
                // IdLavoro; tyres without a job never match. Each job scans every removed and
                // in-use tyre, so the work grows with jobs times tyres.
                var pneumaticiSmontati = scheda.PneumaticiSmontati.Where(p => p.IdLavoro == lv.Id.ToMaybe());
                foreach (var p in pneumaticiSmontati)
                {
                    lavoro.PneumaticiVenduti.Add(MapPneumaticoVenduto(p));
                }

                var pneumaticiInUso = scheda.PneumaticiInUso.Where(p => p.IdLavoro == lv.Id.ToMaybe());
                foreach (var p in pneumaticiInUso)
                {
                    lavoro.PneumaticiVenduti.Add(MapPneumaticoVenduto(p));
                }

                Lavori.Add(lavoro);
            }

            return Lavori;
        }

        /// <summary>
        /// Additional jobs are mapped like main jobs but without ERP fields or tyres.
        /// </summary>
        private static IEnumerable<LavoroAddizionale> CreaLavoriAddizionali(SchedaDiLavoro scheda)
        {
            List<LavoroAddizionale> LavoriAddizionali = new();

            foreach (var lv in scheda.LavoriAddizionali)
            {
                // CodiceArticolo is set to null, with the null-forgiving operator silencing the
                // nullable warning; consumers receive null, not an empty string.
                var lavoro = new LavoroAddizionale()
                {
                    Categoria = lv.Categoria.Codice,
                    CodiceArticolo = null!,
                    Descrizione = lv.Descrizione,
                    Commento = lv.Commento.Match(c => c.Valore, string.Empty),
                    Quantita = lv.Quantita.Match(q => q.Value, default(decimal?)),
                    ImportoUnitario = lv.PrezzoUnitario.Match(q => q.Value, default(decimal?)),
                    Eseguito = lv.Eseguito
                };

                // Signature data is copied only when present, so unsigned jobs keep the default
                // technician and date values.
                lv.FirmaEsecuzione.IfHasValueDo(l =>
                {
                    lavoro.NomeAddetto = l.NomeAddetto;
                    lavoro.CognomeAddetto = l.CognomeAddetto;
                    lavoro.DataChiusuraLavoro = l.Data.ToDateTimeUnspecified();
                });

                LavoriAddizionali.Add(lavoro);
            }

            return LavoriAddizionali;
        }

        /// <summary>
        /// Jobs added by the technician carry neither article code nor ERP data, only category,
        /// text, quantities and signature.
        /// </summary>
        private static IEnumerable<LavoroAggiuntoDalTecnico> CreaLavoriAggiuntiDalTecnico(SchedaDiLavoro scheda)
        {
            List<LavoroAggiuntoDalTecnico> LavoriAggiuntiDalTecnico = new();

            foreach (var lv in scheda.LavoriAggiuntiDalTecnico)
            {
                var lavoro = new LavoroAggiuntoDalTecnico()
                {
                    Categoria = lv.Categoria.Codice,
                    Descrizione = lv.Descrizione,
                    Commento = lv.Commento.Match(c => c.Valore, string.Empty),
                    Quantita = lv.Quantita.Match(q => q.Value, default(decimal?)),
                    ImportoUnitario = lv.PrezzoUnitario.Match(q => q.Value, default(decimal?)),
                    Eseguito = lv.Eseguito
                };

                // As for the other job kinds, an unsigned job leaves the technician and closing
                // date at their defaults.
                lv.FirmaEsecuzione.IfHasValueDo(l =>
                {
                    lavoro.NomeAddetto = l.NomeAddetto;
                    lavoro.CognomeAddetto = l.CognomeAddetto;
                    lavoro.DataChiusuraLavoro = l.Data.ToDateTimeUnspecified();
                });

                LavoriAggiuntiDalTecnico.Add(lavoro);
            }

            return LavoriAggiuntiDalTecnico;
        }

        /// <summary>
        /// Accepts any tyre deriving from PneumaticoBase, so sold, removed and in-use tyres all
        /// reduce to the same sold-tyre shape with brand, CAI, model, category and size.
        /// </summary>
        private static PneumaticoVenduto MapPneumaticoVenduto(PneumaticoBase p)
        {
            var pneumatico = new PneumaticoVenduto()
            {
                Marca = p.NomeMarca,
                Cai = p.Cai.Else(string.Empty),
                Modello = p.Modello.Else(string.Empty),
                Categoria = p.Categoria.Codice,
            };

            // Each size part is copied only when present and otherwise keeps the query model
            // default. The speed index is read through Valore, the other parts through Value.
            p.Misura.Larghezza.IfHasValueDo(m => pneumatico.Larghezza = m.Value);
            p.Misura.Rapporto.IfHasValueDo(m => pneumatico.Rapporto = m.Value);
            p.Misura.Diametro.IfHasValueDo(m => pneumatico.Diametro = m.Value);
            p.Misura.IndiceCarico.IfHasValueDo(m => pneumatico.IndiceCarico = m.Value);
            p.Misura.IndiceVelocita.IfHasValueDo(m => pneumatico.IndiceVelocita = m.Valore);

            return pneumatico;
        }

        /// <summary>
        /// In-use tyres always have a position code; wear depths for inner, centre and outer tread
        /// are copied only where measured.
        /// </summary>
        private static PneumaticoInUso MapPneumaticoInUso(DomainEntities.PneumaticoInUso p)
        {
            var pneumatico = new PneumaticoInUso()
            {
                Marca = p.NomeMarca,
                Cai = p.Cai.Else(string.Empty),
                Posizione = p.Posizione.Codice,
                Modello = p.Modello.Else(string.Empty),
                Categoria = p.Categoria.Codice,
                Dot = p.Dot.Else(string.Empty),
            };

            // A missing wear block and a block with missing depths both leave the millimetre
            // fields at their defaults.
            p.Usura.IfHasValueDo(m =>
            {
                m.Interno.IfHasValueDo(i => pneumatico.MmInterno = i.Value);
                m.Centro.IfHasValueDo(i => pneumatico.MmCentro = i.Value);
                m.Esterno.IfHasValueDo(i => pneumatico.MmEsterno = i.Value);
            });

            p.Misura.Larghezza.IfHasValueDo(m => pneumatico.Larghezza = m.Value);
            p.Misura.Rapporto.IfHasValueDo(m => pneumatico.Rapporto = m.Value);
            p.Misura.Diametro.IfHasValueDo(m => pneumatico.Diametro = m.Value);
            p.Misura.IndiceCarico.IfHasValueDo(m => pneumatico.IndiceCarico = m.Value);
            p.Misura.IndiceVelocita.IfHasValueDo(m => pneumatico.IndiceVelocita = m.Valore);

            return pneumatico;
        }

        /// <summary>
        /// Stored tyres have an optional position and rim type, which become empty strings when
        /// absent, and an optional storage location.
        /// </summary>
        private static PneumaticoInDeposito MapPneumaticoInDeposito(DomainEntities.PneumaticoInDeposito p)
        {
            var pneumatico = new PneumaticoInDeposito()
            {
                Marca = p.NomeMarca,
                Cai = p.Cai.Else(string.Empty),
                Categoria = p.Categoria.Codice,
                Dot = p.Dot.Else(string.Empty),
                Posizione = p.Posizione.Match(a => a.Codice, string.Empty),
                Modello = p.Modello.Else(string.Empty),
                TipoCerchio = p.TipoCerchio.Match(c => c.Codice, string.Empty),
                Ubicazione = p.Ubicazione.Else(string.Empty)
            };

            p.Usura.IfHasValueDo(m =>
            {
                m.Interno.IfHasValueDo(i => pneumatico.MmInterno = i.Value);
                m.Centro.IfHasValueDo(i => pneumatico.MmCentro = i.Value);
                m.Esterno.IfHasValueDo(i => pneumatico.MmEsterno = i.Value);
            });

            p.Misura.Larghezza.IfHasValueDo(m => pneumatico.Larghezza = m.Value);
            p.Misura.Rapporto.IfHasValueDo(m => pneumatico.Rapporto = m.Value);
            p.Misura.Diametro.IfHasValueDo(m => pneumatico.Diametro = m.Value);
            p.Misura.IndiceCarico.IfHasValueDo(m => pneumatico.IndiceCarico = m.Value);
            p.Misura.IndiceVelocita.IfHasValueDo(m => pneumatico.IndiceVelocita = m.Valore);

            return pneumatico;
        }

        /// <summary>
        /// Removed tyres sent to deposit are reshaped into the same deposit record; here the
        /// position is required and copied directly.
        /// </summary>
        private static PneumaticoInDeposito MapPneumaticoInDepositoDaSmontato(PneumaticoSmontato p)
        {
            var pneumatico = new PneumaticoInDeposito()
            {
                Marca = p.NomeMarca,
                Cai = p.Cai.Else(string.Empty),
                Categoria = p.Categoria.Codice,
                Dot = p.Dot.Else(string.Empty),
                Posizione = p.Posizione.Codice,
                Modello = p.Modello.Else(string.Empty),
                TipoCerchio = p.TipoCerchio.Match(c => c.Codice, string.Empty),
                Ubicazione = p.Ubicazione.Else(string.Empty)
            };

            p.Usura.IfHasValueDo(m =>
            {
                m.Interno.IfHasValueDo(i => pneumatico.MmInterno = i.Value);
                m.Centro.IfHasValueDo(i => pneumatico.MmCentro = i.Value);
                m.Esterno.IfHasValueDo(i => pneumatico.MmEsterno = i.Value);
            });

            p.Misura.Larghezza.IfHasValueDo(m => pneumatico.Larghezza = m.Value);
            p.Misura.Rapporto.IfHasValueDo(m => pneumatico.Rapporto = m.Value);
            p.Misura.Diametro.IfHasValueDo(m => pneumatico.Diametro = m.Value);
            p.Misura.IndiceCarico.IfHasValueDo(m => pneumatico.IndiceCarico = m.Value);
            p.Misura.IndiceVelocita.IfHasValueDo(m => pneumatico.IndiceVelocita = m.Valore);

            return pneumatico;
        }

        /// <summary>
        /// Disposed tyres keep only brand, CAI, category, DOT, model and size; wear and position
        /// are dropped.
        /// </summary>
        private static PneumaticoSmaltito MapPneumaticoSmaltito(PneumaticoSmontato p)
        {
            var pneumatico = new PneumaticoSmaltito()
            {
                Marca = p.NomeMarca,
                Cai = p.Cai.Else(string.Empty),
                Categoria = p.Categoria.Codice,
                Dot = p.Dot.Else(string.Empty),
                Modello = p.Modello.Else(string.Empty)
            };

            p.Misura.Larghezza.IfHasValueDo(m => pneumatico.Larghezza = m.Value);
            p.Misura.Rapporto.IfHasValueDo(m => pneumatico.Rapporto = m.Value);
            p.Misura.Diametro.IfHasValueDo(m => pneumatico.Diametro = m.Value);
            p.Misura.IndiceCarico.IfHasValueDo(m => pneumatico.IndiceCarico = m.Value);
            p.Misura.IndiceVelocita.IfHasValueDo(m => pneumatico.IndiceVelocita = m.Valore);

            return pneumatico;
        }

        /// <summary>
        /// Tyres returned to the customer keep position and wear but no rim type or storage
        /// location.
        /// </summary>
        private static PneumaticoCliente MapPneumaticoCliente(PneumaticoSmontato p)
        {
            var pneumatico = new PneumaticoCliente()
            {
                Marca = p.NomeMarca,
                Cai = p.Cai.Else(string.Empty),
                Categoria = p.Categoria.Codice,
                Dot = p.Dot.Else(string.Empty),
                Posizione = p.Posizione.Codice,
                Modello = p.Modello.Else(string.Empty)
            };

            p.Usura.IfHasValueDo(m =>
            {
                m.Interno.IfHasValueDo(i => pneumatico.MmInterno = i.Value);
                m.Centro.IfHasValueDo(i => pneumatico.MmCentro = i.Value);
                m.Esterno.IfHasValueDo(i => pneumatico.MmEsterno = i.Value);
            });

            p.Misura.Larghezza.IfHasValueDo(m => pneumatico.Larghezza = m.Value);
            p.Misura.Rapporto.IfHasValueDo(m => pneumatico.Rapporto = m.Value);
            p.Misura.Diametro.IfHasValueDo(m => pneumatico.Diametro = m.Value);
            p.Misura.IndiceCarico.IfHasValueDo(m => pneumatico.IndiceCarico = m.Value);
            p.Misura.IndiceVelocita.IfHasValueDo(m => pneumatico.IndiceVelocita = m.Valore);

            return pneumatico;
        }
    }
}

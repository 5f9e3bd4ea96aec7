/*
 * Builds the tyre and brake check descriptors (ControlloMasterCheckQueryModel) that the master
 * check query returns. Each private method creates a descriptor with a fixed code, a title string
 * and a value template listing the inputs to show. It then attaches an Esito built from the domain
 * value passed in, but only when that argument is not null. The destination and rim-type builders
 * fetch their option lists through pneumaticoQuery on every call. Apart from that query, the
 * methods share no state and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL
{
    public partial class MasterCheckQuery : EFAggregateRootQuery<MasterCheck>, IMasterCheckQuery
    {
        /// <summary>
        /// Builds the tread-wear check. Full mode (isLight false) asks for three measurements:
        /// MIS-E, MIS-C and MIS-I. Light mode drops the outer and inner readings, keeps MIS-C and
        /// adds the yes/no selection CTRL-PENUMATICONUOVO. isNuovo is read only in light mode. A
        /// null usura returns the template with no Esito.
        /// </summary>
        private ControlloMasterCheckQueryModel CreateControlloUsura(global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.UsuraPneumatico> usura, bool isLight = false, bool isNuovo = false)
        {
            var controlloUsura = new ControlloMasterCheckQueryModel()
            {
                Obbligatorio = true,
                Tipo = TipoControlloMasterCheckQueryModel.Pneumatico,
                Codice = "CTRL-USURAPENUMATICO",
                Titolo = "tireeditor.usura",
                MostraPulsantiSiNo = false
            };

            // The list order is the order of the inputs. Full mode gives E, C, I; light mode gives
            // the yes/no selection first, then C.
            var controlli = new List<ControlloValoreModelloControlloMasterCheckQueryModel>();
            if (!isLight)
            {
                controlli.Add(new ControlloValoreModelloControlloMasterCheckQueryModel()
                {
                    Id = Guid.NewGuid(),
                    Tipo = TipoControlloValoreModelloControlloMasterCheckQueryModel.Misura,
                    Placeholder = "Es. 3",
                    Codice = "MIS-E"
                });
            }
            else
            {
                controlli.Add(new ControlloValoreModelloControlloMasterCheckQueryModel()
                {
                    Id = Guid.NewGuid(),
                    Tipo = TipoControlloValoreModelloControlloMasterCheckQueryModel.SelezioneSiNo,
                    Codice = "CTRL-PENUMATICONUOVO"
                });
            }
            // MIS-C is added in both modes, so the centre reading is the one measurement always
            // requested.
            controlli.Add(new ControlloValoreModelloControlloMasterCheckQueryModel()
            {
                Id = Guid.NewGuid(),
                Tipo = TipoControlloValoreModelloControlloMasterCheckQueryModel.Misura,
                Placeholder = "Es. 3",
                Codice = "MIS-C",
            });
            if (!isLight)
            {
                controlli.Add(new ControlloValoreModelloControlloMasterCheckQueryModel()
                {
                    Id = Guid.NewGuid(),
                    Tipo = TipoControlloValoreModelloControlloMasterCheckQueryModel.Misura,
                    Placeholder = "Es. 3",
                    Codice = "MIS-I",
                });
            }

            controlloUsura.ModelloValore = new ValoreModelloControlloMasterCheckQueryModel()
            {
                ValoreRichiesto = true,
                Controlli = controlli
            };

            // A null Maybe means no Esito at all. A present but empty Maybe still creates an
            // Esito, with every measurement key mapped to null and TipoEsito left unset by this
            // method.
            if (usura != null)
            {
                controlloUsura.Esito = new EsitoControlloMasterCheckQueryModel();

                // The keys match the Codice of the inputs built above, so each stored value pairs
                // with its input by code. Each key is added once per branch, so Dictionary.Add
                // never meets a duplicate here.
                var valore = new Dictionary<string, object>();
                if (!isLight)
                {
                    // The key is added as null first, so it exists even when the reading is
                    // missing. The callback below overwrites it only when Esterno has a value.
                    valore.Add("MIS-E", null);
                    usura.IfHasValueDo(x =>
                    {
                        x.Esterno.IfHasValueDo(m =>
                        {
                            valore["MIS-E"] = m.Value;

                            // Any one reading is enough to mark the outcome Positivo, and this
                            // method never sets a negative outcome. Example: full mode with only
                            // Esterno = 3 gives {"MIS-E": 3, "MIS-C": null, "MIS-I": null} with
                            // Positivo.
                            controlloUsura.Esito.TipoEsito = TipoEsitoControlloMasterCheckQueryModel.Positivo;
                        });
                    });
                }
                valore.Add("MIS-C", null);
                usura.IfHasValueDo(x =>
                {
                    x.Centro.IfHasValueDo(m =>
                    {
                        valore["MIS-C"] = m.Value;

                        controlloUsura.Esito.TipoEsito = TipoEsitoControlloMasterCheckQueryModel.Positivo;
                    });
                });
                if (!isLight)
                {
                    valore.Add("MIS-I", null);
                    usura.IfHasValueDo(x =>
                    {
                        x.Interno.IfHasValueDo(m =>
                        {
                            valore["MIS-I"] = m.Value;

                            controlloUsura.Esito.TipoEsito = TipoEsitoControlloMasterCheckQueryModel.Positivo;
                        });
                    });
                }

                if (isLight)
                {
                    // The new-tyre flag is stored even when usura holds no measurements. Example:
                    // light mode, isNuovo true, Centro = 4 gives {"MIS-C": 4,
                    // "CTRL-PENUMATICONUOVO": true} with Positivo.
                    valore.Add("CTRL-PENUMATICONUOVO", isNuovo);
                }

                // Valore is assigned once, after all keys are filled, so callers see the whole
                // dictionary for the chosen mode.
                controlloUsura.Esito.Valore = valore;
            }

            return controlloUsura;
        }

        /// <summary>
        /// Builds the electronic-valve check with yes/no buttons. Its negative template allows a
        /// comment, photos and one reason picked by radio button from five resource strings, with
        /// no front/rear split.
        /// </summary>
        private ControlloMasterCheckQueryModel CreateControlloValvoleElettroniche(global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ControlloPneumatico controlloPneumatico)
        {
            var controlloValvoleElettroniche = new ControlloMasterCheckQueryModel()
            {
                Obbligatorio = true,
                Tipo = TipoControlloMasterCheckQueryModel.Pneumatico,
                Codice = "CTRL-VALVOLEELETTRONICHEPENUMATICO",
                Titolo = "tireeditor.valvoleelettroniche",
                MostraPulsantiSiNo = true,
                ModelloEsitoNegativo = new ModelloEsitoNegativoControlloCustomMasterCheckQueryModel()
                {
                    PossibilitaCommento = true,
                    PossibilitaFoto = true,
                    SuddivisioneAnteriorePosteriore = false,
                    TipoSceltaMotivazioni = TipoSceltaMotivazioni.RadioButton,
                    Motivazioni = new List<string>()
                    {
                        Resources.MasterCheckQuery.NessunSegnale,
                        Resources.MasterCheckQuery.Corrosione,
                        Resources.MasterCheckQuery.Rotto,
                        Resources.MasterCheckQuery.ManutenzioneValvoleNecessaria,
                        Resources.MasterCheckQuery.Altro,
                    }
                }
            };

            // The Esito is built only when a control is passed and its CondizionePneumatico type
            // is anything but NonImpostato. Otherwise the descriptor is returned without an Esito.
            if (controlloPneumatico != null && controlloPneumatico.CondizionePneumatico.Tipo != Domain.Model.ValueObjects.TipoEsitoControlloMasterCheck.NonImpostato)
            {
                controlloValvoleElettroniche.Esito = new EsitoControlloMasterCheckQueryModel();
                // Every valve condition type other than Positivo maps to Negativo, including
                // NonImpostato.
                controlloValvoleElettroniche.Esito.TipoEsito = controlloPneumatico.CondizioneValvolaElettronica.Tipo == Domain.Model.ValueObjects.TipoEsitoControlloMasterCheck.Positivo
                    ? TipoEsitoControlloMasterCheckQueryModel.Positivo
                    : TipoEsitoControlloMasterCheckQueryModel.Negativo;

                // Negative detail is filled only for a Negativo outcome, so a Positivo Esito
                // carries no EsitoNegativo.
                if (controlloValvoleElettroniche.Esito.TipoEsito == TipoEsitoControlloMasterCheckQueryModel.Negativo)
                {
                    // Each field uses Match with an empty default: an empty string or a new empty
                    // list when no negative detail is recorded. ToList builds new lists rather
                    // than exposing the domain collections.
                    controlloValvoleElettroniche.Esito.EsitoNegativo = new EsitoNegativoControlloMasterCheckQueryModel()
                    {
                        Commento = controlloPneumatico.CondizioneValvolaElettronica.EsitoNegativo.Match(x => x.Commento.Match(m => m.Valore, string.Empty), string.Empty),
                        ListaFoto = controlloPneumatico.CondizioneValvolaElettronica.EsitoNegativo.Match(x => x.ListaFoto.ToList(), new List<Guid>()),
                        MotivazioniPosteriori = controlloPneumatico.CondizioneValvolaElettronica.EsitoNegativo.Match(x => x.MotivazioniEsitoNegativo.Select(m => m.Testo).ToList(), Enumerable.Empty<string>().ToList()),
                        MotivazioniAnteriori = controlloPneumatico.CondizioneValvolaElettronica.EsitoNegativo.Match(x => x.MotivazioniEsitoNegativo.Select(m => m.Testo).ToList(), Enumerable.Empty<string>().ToList())
                    };
                }
            }

            return controlloValvoleElettroniche;
        }

        /// <summary>
        /// Builds the required destination check for a dismounted tyre. It offers one selection
        /// input whose options come from pneumaticoQuery each time this runs.
        /// </summary>
        private ControlloMasterCheckQueryModel CreateControlloDestinazioneSmontato(global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.DestinazionePneumaticoSmontato destinazione)
        {
            var destinazioni = pneumaticoQuery.DestinazioniPneumaticoSmontato();

            var controlloDestinazione = new ControlloMasterCheckQueryModel()
            {
                Obbligatorio = true,
                Tipo = TipoControlloMasterCheckQueryModel.Pneumatico,
                Codice = "CTRL-DESTINAZIONEPENUMATICO",
                Titolo = "tireeditor.destinazione",
                MostraPulsantiSiNo = false,
                ModelloValore = new ValoreModelloControlloMasterCheckQueryModel()
                {

                    ValoreRichiesto = true,
                    Controlli = new List<ControlloValoreModelloControlloMasterCheckQueryModel>()
                    {
                        new ControlloValoreModelloControlloMasterCheckQueryModel()
                        {
                            // Options are sorted by Descrizione before being inserted, keyed by
                            // Codice. ToDictionary throws ArgumentException if two destinations
                            // share a Codice. NonInserirePrimaOpzioneVuota is true here, while the
                            // rim-type list sets it false.
                            Tipo = TipoControlloValoreModelloControlloMasterCheckQueryModel.SelezioneOpzioni,
                            UnitaMisura = string.Empty,
                            ValoriScelta = destinazioni.OrderBy(x => x.Descrizione).ToDictionary(x => x.Codice, x => x.Descrizione),
                            NonInserirePrimaOpzioneVuota = true
                        }
                    }
                }
            };

            if (destinazione != null)
            {
                controlloDestinazione.Esito = new EsitoControlloMasterCheckQueryModel();
                // Valore stores the destination Codice, the same value used as the option key
                // above, so it matches one of the offered choices.
                controlloDestinazione.Esito.Valore = destinazione.Codice;
                controlloDestinazione.Esito.TipoEsito = TipoEsitoControlloMasterCheckQueryModel.Positivo;
            }

            return controlloDestinazione;
        }

        /// <summary>
        /// Same shape as the destination check, but optional (Obbligatorio false). Its options come
        /// from pneumaticoQuery.TipiCerchio, sorted by Descrizione and keyed by Codice, and
        /// duplicate codes make ToDictionary throw.
        /// </summary>
        private ControlloMasterCheckQueryModel CreateControlloDestinazioneTipoCerchio(global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.TipoCerchioPneumatico> tipoCerchio)
        {
            var tipiCerchio = pneumaticoQuery.TipiCerchio();

            var controlloTipoCerchio = new ControlloMasterCheckQueryModel()
            {
                Obbligatorio = false,
                Tipo = TipoControlloMasterCheckQueryModel.Pneumatico,
                Codice = "CTRL-TIPOCERCHIO",
                Titolo = "tireeditor.tipocerchio",
                MostraPulsantiSiNo = false,
                ModelloValore = new ValoreModelloControlloMasterCheckQueryModel()
                {

                    ValoreRichiesto = true,
                    Controlli = new List<ControlloValoreModelloControlloMasterCheckQueryModel>()
                    {
                        new ControlloValoreModelloControlloMasterCheckQueryModel()
                        {
                            Tipo = TipoControlloValoreModelloControlloMasterCheckQueryModel.SelezioneOpzioni,
                            UnitaMisura = string.Empty,
                            ValoriScelta = tipiCerchio.OrderBy(x => x.Descrizione).ToDictionary(x => x.Codice, x => x.Descrizione),
                            NonInserirePrimaOpzioneVuota = false
                        }
                    }
                }
            };

            // A non-null but empty Maybe still creates an Esito, leaving Valore and TipoEsito
            // unset. The callback fills both only when a rim type is present.
            if (tipoCerchio != null)
            {
                controlloTipoCerchio.Esito = new EsitoControlloMasterCheckQueryModel();
                tipoCerchio.IfHasValueDo(x =>
                {
                    controlloTipoCerchio.Esito.Valore = x.Codice;
                    controlloTipoCerchio.Esito.TipoEsito = TipoEsitoControlloMasterCheckQueryModel.Positivo;
                });
            }

            return controlloTipoCerchio;
        }

        /// <summary>
        /// Optional free-text location check with a single Testo input.
        /// </summary>
        private ControlloMasterCheckQueryModel CreateControlloDestinazioneUbicazione(global::Priberex.DddInfrastructure.Core.Maybe<string> ubicazione)
        {
            var controlloDestinazioneUbicazione = new ControlloMasterCheckQueryModel()
            {
                Obbligatorio = false,
                Tipo = TipoControlloMasterCheckQueryModel.Pneumatico,
                Codice = "CTRL-UBICAZIONE",
                Titolo = "tireeditor.ubicazione",
                MostraPulsantiSiNo = false,
                ModelloValore = new ValoreModelloControlloMasterCheckQueryModel()
                {
                    ValoreRichiesto = true,
                    Controlli = new List<ControlloValoreModelloControlloMasterCheckQueryModel>()
                    {
                        new ControlloValoreModelloControlloMasterCheckQueryModel()
                        {
                            Tipo = TipoControlloValoreModelloControlloMasterCheckQueryModel.Testo,
                        }
                    }
                }
            };

            // As with the rim type, an empty Maybe leaves an Esito with no Valore and no outcome,
            // while null leaves no Esito at all.
            if (ubicazione != null)
            {
                controlloDestinazioneUbicazione.Esito = new EsitoControlloMasterCheckQueryModel();
                ubicazione.IfHasValueDo(x =>
                {
                    controlloDestinazioneUbicazione.Esito.Valore = x;
                    controlloDestinazioneUbicazione.Esito.TipoEsito = TipoEsitoControlloMasterCheckQueryModel.Positivo;
                });
            }

            return controlloDestinazioneUbicazione;
        }

        /// <summary>
        /// Builds the optional yes/no check for whether the brake is being replaced. The stored
        /// value comes from controlloFreno.InSostituzione.
        /// </summary>
        private ControlloMasterCheckQueryModel CreateControlloInSostituzione(global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ControlloFrenoRuota controlloFreno)
        {
            var controlloInSostituzione = new ControlloMasterCheckQueryModel()
            {
                Obbligatorio = false,
                Tipo = TipoControlloMasterCheckQueryModel.Pneumatico,
                Codice = "CTRL-FRENOINSOSTITUZIONE",
                Titolo = "brakeeditor.insostituzione",
                MostraPulsantiSiNo = false,
                ModelloValore = new ValoreModelloControlloMasterCheckQueryModel()
                {

                    ValoreRichiesto = true,
                    Controlli = new List<ControlloValoreModelloControlloMasterCheckQueryModel>()
                    {
                        new ControlloValoreModelloControlloMasterCheckQueryModel()
                        {
                            Tipo = TipoControlloValoreModelloControlloMasterCheckQueryModel.SelezioneSiNo,
                        }
                    }
                }
            };

            if (controlloFreno != null)
            {
                controlloInSostituzione.Esito = new EsitoControlloMasterCheckQueryModel();
                // Valore is set before the test below, because GetControlValue reads the outcome
                // back from this descriptor.
                controlloInSostituzione.Esito.Valore = controlloFreno.InSostituzione;
                // The outcome is marked Positivo only when the stored value reads back as true.
                // With false, the value is recorded but TipoEsito keeps whatever default the model
                // gives it.
                if (controlloInSostituzione.GetControlValue<bool>())
                {
                    controlloInSostituzione.Esito.TipoEsito = TipoEsitoControlloMasterCheckQueryModel.Positivo;
                }
            }

            return controlloInSostituzione;
        }
    }
}

/*
 * Builds the read-model checks for brake drums, brake discs, disc measurements, brake pads and
 * lamps, from the domain records of a master check. Each method first builds a check template with
 * fixed flags, code, title key, negative-outcome model and value model. When a domain record is
 * passed, it then copies the stored outcome, value, note, photos and reasons into a new Esito. A
 * null record yields only the template, with Esito left unset, so one method serves both empty
 * forms and filled-in ones. Outcome enums from the domain are mapped onto the query-model enums,
 * either through nested conditionals or through a lookup that parses a code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL.Resources;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL
{
    public partial class MasterCheckQuery : EFAggregateRootQuery<MasterCheck>, IMasterCheckQuery
    {
        /// <summary>
        /// Builds a check that is not mandatory and has no yes/no buttons, whose value model asks
        /// for a single boolean value.
        /// </summary>
        private ControlloMasterCheckQueryModel CreateControlloATamburo(ControlloFrenoRuota controlloFreno)
        {
            var controlloATamburo = new ControlloMasterCheckQueryModel
            {
                Obbligatorio = false,
                Tipo = TipoControlloMasterCheckQueryModel.BooleanoCompletabileConImmagini,
                Codice = "CTRL-FRENOATAMBURO",
                Titolo = "brakeeditor.atamburo",
                MostraPulsantiSiNo = false,
                ModelloValore = new ValoreModelloControlloMasterCheckQueryModel
                {
                    ValoreRichiesto = true,
                    Controlli = new List<ControlloValoreModelloControlloMasterCheckQueryModel>
                    {
                        new ControlloValoreModelloControlloMasterCheckQueryModel
                        {
                            Tipo = TipoControlloValoreModelloControlloMasterCheckQueryModel.Boolean
                        },
                    },
                },
            };

            // Without a brake record the check keeps no Esito, so it shows as an empty template.
            if (controlloFreno != null)
            {
                controlloATamburo.Esito = new EsitoControlloMasterCheckQueryModel();

                // The value is true only when the brake type code parses to Tamburo. A disc type
                // code, for example, stores false.
                controlloATamburo.Esito.Valore = TipologiaFrenoLookUp.Parse(controlloFreno.Tipo.Codice) ==
                                           TipologiaFreno.Tamburo;

                // The outcome is set to Positivo only when the stored value reads back as true.
                // Otherwise TipoEsito keeps whatever default the new Esito has.
                if (controlloATamburo.GetControlValue<bool>())
                {
                    controlloATamburo.Esito.TipoEsito = TipoEsitoControlloMasterCheckQueryModel.Positivo;
                }
            }

            return controlloATamburo;
        }

        /// <summary>
        /// Builds the mandatory disc check, with yes/no and not-verifiable buttons and a
        /// multi-choice list of five localized reasons for a negative outcome.
        /// </summary>
        private ControlloMasterCheckQueryModel CreateControlloDiscoFreno(ControlloFrenoRuota controlloFreno)
        {
            var check = new ControlloMasterCheckQueryModel
            {
                Obbligatorio = true,
                Tipo = TipoControlloMasterCheckQueryModel.BooleanoCompletabileConImmagini,
                Codice = "CTRL-FRENODISCO",
                Titolo = "brakeeditor.disco",
                MostraPulsantiSiNo = true,
                MostraNonVerificabile = true,
                ModelloEsitoNegativo = new ModelloEsitoNegativoControlloCustomMasterCheckQueryModel
                {
                    PossibilitaCommento = true,
                    PossibilitaFoto = true,
                    SuddivisioneAnteriorePosteriore = false,
                    TipoSceltaMotivazioni = TipoSceltaMotivazioni.MultiScelta,
                    Motivazioni = new List<string>
                    {
                        Resources.MasterCheckQuery.Graffiato,
                        Resources.MasterCheckQuery.Deformato,
                        Resources.MasterCheckQuery.Usurato,
                        Resources.MasterCheckQuery.Rotto,
                        Resources.MasterCheckQuery.Altro,
                    },
                },
            };

            if (controlloFreno != null)
            {
                // An Esito is created only when the record holds a disc outcome. Without one the
                // check stays without an Esito even though the brake record exists.
                controlloFreno.EsitoControlloDiscoFreno.IfHasValueDo(x =>
                {
                    check.Esito = new EsitoControlloMasterCheckQueryModel();

                    // Maps Positivo, Negativo and NonEffettuato one to one. Any other domain value
                    // falls through to NonImpostato.
                    check.Esito.TipoEsito = x.Tipo == TipoEsitoControlloMasterCheck.Positivo
                                                ? TipoEsitoControlloMasterCheckQueryModel.Positivo
                                                : x.Tipo == TipoEsitoControlloMasterCheck.Negativo
                                                    ? TipoEsitoControlloMasterCheckQueryModel.Negativo
                                                    : x.Tipo == TipoEsitoControlloMasterCheck.NonEffettuato
                                                        ? TipoEsitoControlloMasterCheckQueryModel.NonEffettuato
                                                        : TipoEsitoControlloMasterCheckQueryModel
                                                           .NonImpostato;

                    // Comment, photos and reasons are copied only for a negative outcome. Each
                    // Match falls back to an empty string or an empty list, so the negative
                    // details never hold null collections.
                    if (check.Esito.TipoEsito == TipoEsitoControlloMasterCheckQueryModel.Negativo)
                    {
                        check.Esito.EsitoNegativo = new EsitoNegativoControlloMasterCheckQueryModel
                        {
                            Commento = x.EsitoNegativo.Match(
                                a => a.Note.Match(m => m.Valore, string.Empty),
                                string.Empty),
                            ListaFoto = x.EsitoNegativo.Match(
                                d => d.ListaFoto.ToList(),
                                new List<Guid>()),
                            MotivazioniAnteriori = x.EsitoNegativo.Match(
                                y => y.ListaMotivazioniEsitoNegativo.Select(m => m.Testo)
                                      .ToList(),
                                Enumerable.Empty<string>().ToList()),
                        };
                    }
                });
            }

            return check;
        }

        /// <summary>
        /// Returns two numeric checks in a fixed order: the manufacturer's disc measurement first,
        /// then the measured one. Both have an empty unit and do not require a value.
        /// </summary>
        private IEnumerable<ControlloMasterCheckQueryModel> CreateControlloDiscoFrenoMisure(
            ControlloFrenoRuota controlloFreno)
        {
            var listaCheck = new List<ControlloMasterCheckQueryModel>();

            var misuraCostruttore = new ControlloMasterCheckQueryModel
            {
                Obbligatorio = false,
                Tipo = TipoControlloMasterCheckQueryModel.BooleanoCompletabileConImmagini,
                Codice = "CTRL-FRENODISCOMISURACOSTRUTTORE",
                Titolo = "brakeeditor.discomisuracostruttore",
                MostraPulsantiSiNo = false,
                MostraNonVerificabile = false,
                ModelloValore = new ValoreModelloControlloMasterCheckQueryModel
                {
                    ValoreRichiesto = false,
                    Controlli = new List<ControlloValoreModelloControlloMasterCheckQueryModel>
                    {
                        new ControlloValoreModelloControlloMasterCheckQueryModel
                        {
                            Tipo = TipoControlloValoreModelloControlloMasterCheckQueryModel.Numero,
                            UnitaMisura = string.Empty,
                        },
                    },
                },
            };

            if (controlloFreno != null)
            {
                misuraCostruttore.Esito = new EsitoControlloMasterCheckQueryModel();

                // An absent measurement becomes a null decimal rather than zero, so a blank field
                // stays distinguishable from a reading of 0.
                misuraCostruttore.Esito.Valore = controlloFreno.DiscoFrenoMisuraCostruttore.Match(
                    x => (decimal?)x,
                    null);
                // The outcome is Positivo whenever a brake record exists, even when the
                // measurement is null.
                misuraCostruttore.Esito.TipoEsito = TipoEsitoControlloMasterCheckQueryModel.Positivo;
            }

            // The manufacturer check is added before the measured check is built, which fixes its
            // position as the first element.
            listaCheck.Add(misuraCostruttore);

            var misuraRilevata = new ControlloMasterCheckQueryModel
            {
                Obbligatorio = false,
                Tipo = TipoControlloMasterCheckQueryModel.BooleanoCompletabileConImmagini,
                Codice = "CTRL-FRENODISCOMISURARILEVATA",
                Titolo = "brakeeditor.discomisurarilevata",
                MostraPulsantiSiNo = false,
                MostraNonVerificabile = false,
                ModelloValore = new ValoreModelloControlloMasterCheckQueryModel
                {
                    ValoreRichiesto = false,
                    Controlli = new List<ControlloValoreModelloControlloMasterCheckQueryModel>
                    {
                        new ControlloValoreModelloControlloMasterCheckQueryModel
                        {
                            Tipo = TipoControlloValoreModelloControlloMasterCheckQueryModel.Numero,
                            UnitaMisura = string.Empty,
                        },
                    },
                },
            };

            // Same handling as the manufacturer measurement: a null record leaves Esito unset, and
            // otherwise a nullable value is stored with a Positivo outcome.
            if (controlloFreno != null)
            {
                misuraRilevata.Esito = new EsitoControlloMasterCheckQueryModel();

                misuraRilevata.Esito.Valore = controlloFreno.DiscoFrenoMisuraRilevata.Match(
                    x => (decimal?)x,
                    null);
                misuraRilevata.Esito.TipoEsito = TipoEsitoControlloMasterCheckQueryModel.Positivo;
            }

            // The measured check is always the second and last element, so the returned list
            // always holds exactly two checks.
            listaCheck.Add(misuraRilevata);

            return listaCheck;
        }

        /// <summary>
        /// Builds the mandatory pad check as a choice of residual thickness, whose keys are the
        /// values stored in Esito.Valore and whose labels are shown to the user.
        /// </summary>
        private ControlloMasterCheckQueryModel CreateControlloPastigliaFreno(
            ControlloFrenoRuota controlloFreno,
            bool isLight = false)
        {
            var sceltaSpessore = new Dictionary<string, string>();

            // With isLight false the choices are "3", "5" and "7". With isLight true only "5" and
            // "7" remain, so the "<4 mm" option is dropped.
            if (!isLight)
            {
                sceltaSpessore.Add("3", "<4 mm");
            }

            // Keys are added in ascending order, and the dictionary's insertion order is the order
            // in which the choices are listed.
            sceltaSpessore.Add("5", "4-6 mm");
            sceltaSpessore.Add("7", ">6 mm");
            var check = new ControlloMasterCheckQueryModel
            {
                Obbligatorio = true,
                Tipo = TipoControlloMasterCheckQueryModel.BooleanoCompletabileConImmagini,
                Codice = "CTRL-FRENOPASTIGLIA",
                Titolo = "brakeeditor.pastiglia",
                MostraPulsantiSiNo = false,
                MostraNonVerificabile = true,
                ModelloEsitoNegativo = new ModelloEsitoNegativoControlloCustomMasterCheckQueryModel
                {
                    Motivazioni = Enumerable.Empty<string>(),
                    PossibilitaCommento = true,
                    PossibilitaFoto = true,
                },
                ModelloValore = new ValoreModelloControlloMasterCheckQueryModel
                {
                    ValoreRichiesto = true,
                    Controlli = new List<ControlloValoreModelloControlloMasterCheckQueryModel>
                    {
                        new ControlloValoreModelloControlloMasterCheckQueryModel
                        {
                            // A fresh Guid is made on every call, so the same pad check gets a
                            // different value-control Id each time it is built.
                            Id = Guid.NewGuid(),
                            Tipo = TipoControlloValoreModelloControlloMasterCheckQueryModel.Scelta,
                            ValoriScelta = sceltaSpessore,
                            ValoreSogliaPerEsitoNegativo = 3.ToString(),
                            UnitaMisura = "mm",
                        },
                    },
                },
            };

            // Unlike the disc check, an Esito is created as soon as a brake record exists, even
            // when the record holds no pad outcome.
            if (controlloFreno != null)
            {
                check.Esito = new EsitoControlloMasterCheckQueryModel();

                controlloFreno.EsitoControlloPastigliaFreno.IfHasValueDo(x =>
                {
                    // Copies the residual thickness only when it is present. Otherwise Valore
                    // keeps its default.
                    x.SpessoreResiduo.IfHasValueDo(y =>
                    {
                        check.Esito.Valore = y.Value;
                    });

                    // The negative details are filled from the presence of a negative record, not
                    // from the outcome type. Comment and photos are copied, but no reasons, since
                    // this check offers none.
                    x.EsitoNegativo.IfHasValueDo(y =>
                    {
                        check.Esito.EsitoNegativo = new EsitoNegativoControlloMasterCheckQueryModel
                        {
                            Commento = y.Note.Match(m => m.Valore, string.Empty),
                            ListaFoto = y.ListaFoto.ToList(),
                        };
                    });

                    // The outcome is found by parsing the domain outcome's code through the
                    // lookup, rather than by comparing enum values as the other checks do.
                    check.Esito.TipoEsito = TipoEsitoControlloMasterCheckQueryModelLookUp.Parse(x.Tipo.Codice);
                });
            }

            return check;
        }

        /// <summary>
        /// Builds a mandatory lamp check with yes/no and not-verifiable buttons and no reason
        /// choice. The codice argument becomes the check's code and is also the key used to find
        /// the stored result.
        /// </summary>
        private ControlloMasterCheckQueryModel CreateControlloLampada(
            ControlloLampada controlloLampada,
            string codice,
            string titolo)
        {
            var check = new ControlloMasterCheckQueryModel
            {
                Obbligatorio = true,
                Tipo = TipoControlloMasterCheckQueryModel.BooleanoCompletabileConImmagini,
                Codice = codice,
                Titolo = titolo,
                MostraPulsantiSiNo = true,
                MostraNonVerificabile = true,
                ModelloEsitoNegativo = new ModelloEsitoNegativoControlloCustomMasterCheckQueryModel
                {
                    PossibilitaCommento = true,
                    PossibilitaFoto = true,
                    SuddivisioneAnteriorePosteriore = false,
                    TipoSceltaMotivazioni = TipoSceltaMotivazioni.Nessuna,
                    Motivazioni = new List<string>(),
                },
            };

            if (controlloLampada != null)
            {
                // Takes the first stored control whose code equals codice. If no control has that
                // code, the result is null and no Esito is made.
                var esitoControllo =
                    controlloLampada.Controlli.FirstOrDefault(x => x.Codice == codice);

                // A stored control whose outcome is NonImpostato is treated like a missing one, so
                // the check stays without an Esito.
                if (esitoControllo != null && esitoControllo.TipoEsito !=
                    TipoEsitoControlloMasterCheck.NonImpostato)
                {
                    check.Esito = new EsitoControlloMasterCheckQueryModel();
                    // Once NonImpostato is excluded, any value other than Positivo or Negativo
                    // maps to NonEffettuato.
                    check.Esito.TipoEsito = esitoControllo.TipoEsito == TipoEsitoControlloMasterCheck.Positivo
                                                ? TipoEsitoControlloMasterCheckQueryModel.Positivo
                                                : esitoControllo.TipoEsito ==
                                                  TipoEsitoControlloMasterCheck.Negativo
                                                    ? TipoEsitoControlloMasterCheckQueryModel.Negativo
                                                    : TipoEsitoControlloMasterCheckQueryModel.NonEffettuato;

                    // Negative details are copied only for a Negativo outcome, with each Match
                    // falling back to an empty string or an empty list. The lamp reasons are
                    // stored in MotivazioniAnteriori.
                    if (check.Esito.TipoEsito == TipoEsitoControlloMasterCheckQueryModel.Negativo)
                    {
                        check.Esito.EsitoNegativo = new EsitoNegativoControlloMasterCheckQueryModel
                        {
                            Commento = esitoControllo.EsitoNegativo.Match(
                                x => x.Note.Match(m => m.Valore, string.Empty),
                                string.Empty),
                            ListaFoto = esitoControllo.EsitoNegativo.Match(
                                x => x.ListaFoto.ToList(),
                                new List<Guid>()),
                            MotivazioniAnteriori = esitoControllo.EsitoNegativo.Match(
                                x => x.Motivazioni.Select(m => m.Testo)
                                      .ToList(),
                                Enumerable.Empty<string>().ToList()),
                        };
                    }
                }
            }

            // The check is returned whether or not a matching stored control was found, so callers
            // always get one entry per codice they ask for.
            return check;
        }
    }
}

/*
 * Builds the tyre-related master-check controls: size, model, DOT and condition/conformity. Each
 * factory method fills a fixed template of type ControlloMasterCheckQueryModel with constant
 * codes, titles and sub-controls. It then fills Esito from the tyre data passed in, which is
 * either a work-sheet tyre view model or a recorded ControlloPneumatico. The methods read no
 * fields and share no state, and every call returns a newly built object. The template does not
 * depend on the data, so a missing tyre only changes Esito, not the shape of the control.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text.Json;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL.Resources;
using Microsoft.EntityFrameworkCore;
using NodaTime;
using MasterCheckQueryResources = Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL.Resources.MasterCheckQuery;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL
{
    public partial class MasterCheckQuery : EFAggregateRootQuery<MasterCheck>, IMasterCheckQuery
    {
        /// <summary>
        /// Builds the required tyre-size field from six sub-controls: width, aspect ratio,
        /// structure, rim diameter, load index and speed index. readOnly is copied through
        /// unchanged. Stored values go into a dictionary keyed by the same Codice strings the
        /// sub-controls use, which ties each answer to its input.
        /// </summary>
        private ControlloMasterCheckQueryModel CreateControlloMisura(bool readOnly, MasterCheckSchedaDiLavoroPneumaticoViewModel pneumatico)
        {
            // The speed-index choices come from IndiceVelocita.ValoriPossibili. This query is
            // deferred and only runs at ToDictionary below, where each Valore becomes both key and
            // label. A repeated Valore would make ToDictionary throw ArgumentException.
            var indiciVelocita = IndiceVelocita.ValoriPossibili.Select(x => x.Valore);
            var result = new ControlloMasterCheckQueryModel
            {
                Obbligatorio = true,
                ReadOnly = readOnly,
                Tipo = TipoControlloMasterCheckQueryModel.Campo,
                Codice = "CTRL-MISURAPENUMATICO",
                Titolo = "tireeditor.misura",
                MostraPulsantiSiNo = false,
                ModelloValore = new ValoreModelloControlloMasterCheckQueryModel
                {
                    ValoreRichiesto = true,
                    Controlli = new List<ControlloValoreModelloControlloMasterCheckQueryModel>
                    {
                        new ControlloValoreModelloControlloMasterCheckQueryModel
                        {
                            // A new Guid is made on every call, so these Ids differ between two
                            // builds of the same check. Codice is the stable key, and it is the
                            // one the Esito dictionary below uses.
                            Id = Guid.NewGuid(),
                            Tipo = TipoControlloValoreModelloControlloMasterCheckQueryModel.CampoSingoloNumero,
                            Placeholder = "185",
                            Codice = "MIS-LARGHEZZA",
                            NumeroMassimoCaratteri = 3
                        },
                        new ControlloValoreModelloControlloMasterCheckQueryModel
                        {
                            Id = Guid.NewGuid(),
                            Tipo = TipoControlloValoreModelloControlloMasterCheckQueryModel.CampoSingoloNumero,
                            Placeholder = "60",
                            Codice = "MIS-RAPPORTO",
                            NumeroMassimoCaratteri = 2
                        },
                        new ControlloValoreModelloControlloMasterCheckQueryModel
                        {
                            Id = Guid.NewGuid(),
                            Tipo = TipoControlloValoreModelloControlloMasterCheckQueryModel.StringaPredefinita,
                            Placeholder = "R",
                            Codice = "MIS-STRUTTURA"
                        },
                        new ControlloValoreModelloControlloMasterCheckQueryModel
                        {
                            Id = Guid.NewGuid(),
                            Tipo = TipoControlloValoreModelloControlloMasterCheckQueryModel.CampoSingoloNumero,
                            Placeholder = "14",
                            Codice = "MIS-DIAMETRO",
                            NumeroMassimoCaratteri = 2
                        },
                        new ControlloValoreModelloControlloMasterCheckQueryModel
                        {
                            Id = Guid.NewGuid(),
                            Tipo = TipoControlloValoreModelloControlloMasterCheckQueryModel.CampoSingoloNumero,
                            Placeholder = "82",
                            Codice = "MIS-INDICECARICO",
                            NumeroMassimoCaratteri = 3
                        },
                        new ControlloValoreModelloControlloMasterCheckQueryModel
                        {
                            Id = Guid.NewGuid(),
                            Tipo = TipoControlloValoreModelloControlloMasterCheckQueryModel.CampoSingoloConListino,
                            UnitaMisura = string.Empty,
                            ValoriScelta = indiciVelocita.ToDictionary(x => x, x => x),
                            Codice = "MIS-INDICEVELOCITA"
                        }
                    }
                }
            };
            // Each key is first set to null and only overwritten when that part of the size has a
            // value, so the dictionary always holds all six codes. TipoEsito becomes Positivo as
            // soon as any one part is present; with no parts it keeps its default. For example, a
            // width of 205 and nothing else gives {MIS-LARGHEZZA: 205, MIS-RAPPORTO: null,
            // MIS-STRUTTURA: "R", the rest null}, marked Positivo.
            if (pneumatico != null)
            {
                result.Esito = new EsitoControlloMasterCheckQueryModel();
                var valorePneumatico = new Dictionary<string, object>
                {
                    ["MIS-LARGHEZZA"] = null
                };
                // IfHasValueDo runs the lambda only when the optional width is present. x.Value
                // unwraps the value object into the raw number stored in the dictionary.
                pneumatico.Misura.Larghezza.IfHasValueDo(x =>
                {
                    valorePneumatico["MIS-LARGHEZZA"] = x.Value;
                    result.Esito.TipoEsito = TipoEsitoControlloMasterCheckQueryModel.Positivo;
                });
                valorePneumatico["MIS-RAPPORTO"] = null;
                pneumatico.Misura.Rapporto.IfHasValueDo(x =>
                {
                    valorePneumatico["MIS-RAPPORTO"] = x.Value;
                    result.Esito.TipoEsito = TipoEsitoControlloMasterCheckQueryModel.Positivo;
                });
                // The structure is fixed to "R" here and is not read from the tyre's size. This
                // matches the "R" placeholder on the MIS-STRUTTURA sub-control.
                valorePneumatico["MIS-STRUTTURA"] = "R";
                valorePneumatico["MIS-DIAMETRO"] = null;
                pneumatico.Misura.Diametro.IfHasValueDo(x =>
                {
                    valorePneumatico["MIS-DIAMETRO"] = x.Value;
                    result.Esito.TipoEsito = TipoEsitoControlloMasterCheckQueryModel.Positivo;
                });
                valorePneumatico["MIS-INDICECARICO"] = null;
                pneumatico.Misura.IndiceCarico.IfHasValueDo(x =>
                {
                    valorePneumatico["MIS-INDICECARICO"] = x.Value;
                    result.Esito.TipoEsito = TipoEsitoControlloMasterCheckQueryModel.Positivo;
                });
                valorePneumatico["MIS-INDICEVELOCITA"] = null;
                pneumatico.Misura.IndiceVelocita.IfHasValueDo(x =>
                {
                    // The speed index is stored as its Valore, the same property used for the
                    // ValoriScelta keys above. This lets the stored answer line up with one of the
                    // list entries.
                    valorePneumatico["MIS-INDICEVELOCITA"] = x.Valore;
                    result.Esito.TipoEsito = TipoEsitoControlloMasterCheckQueryModel.Positivo;
                });
                // The dictionary is attached only after all five optional parts have been checked,
                // so it is complete when assigned.
                result.Esito.Valore = valorePneumatico;
            }
            else
            {
                // With no tyre, only the fixed structure "R" is prefilled and TipoEsito is not
                // set. The other five codes are absent from the dictionary rather than null.
                result.Esito = new EsitoControlloMasterCheckQueryModel();
                result.Esito.Valore = new Dictionary<string, object>
                {
                    ["MIS-STRUTTURA"] = "R"
                };
            }
            return result;
        }

        /// <summary>
        /// Builds the required free-text model field with a single sub-control that has neither Id
        /// nor Codice. Esito is created only when a tyre is given; otherwise the control carries
        /// only its template.
        /// </summary>
        private ControlloMasterCheckQueryModel CreateControlloModello(bool readOnly, MasterCheckSchedaDiLavoroPneumaticoViewModel pneumatico)
        {
            var result = new ControlloMasterCheckQueryModel
            {
                Obbligatorio = true,
                ReadOnly = readOnly,
                Tipo = TipoControlloMasterCheckQueryModel.Campo,
                Codice = "CTRL-MODELLOPENUMATICO",
                Titolo = "tireeditor.modello",
                MostraPulsantiSiNo = false,
                ModelloValore = new ValoreModelloControlloMasterCheckQueryModel
                {
                    ValoreRichiesto = true,
                    Controlli = new List<ControlloValoreModelloControlloMasterCheckQueryModel>
                    {
                        new ControlloValoreModelloControlloMasterCheckQueryModel
                        {
                            Tipo = TipoControlloValoreModelloControlloMasterCheckQueryModel.CampoLibero,
                            Placeholder = "Es. PILOT"
                        }
                    }
                }
            };
            if (pneumatico != null)
            {
                result.Esito = new EsitoControlloMasterCheckQueryModel();
                // Match yields the model text, or an empty string when the model is absent, so
                // Valore holds a string for the ToString check below.
                result.Esito.Valore = pneumatico.Modello.Match(x => x, string.Empty);
                // A blank or whitespace-only model leaves TipoEsito at its default. In that case
                // the field does not count as answered, even though Esito and Valore exist.
                if (!string.IsNullOrWhiteSpace(result.Esito.Valore.ToString()))
                {
                    result.Esito.TipoEsito = TipoEsitoControlloMasterCheckQueryModel.Positivo;
                }
            }

            return result;
        }

        /// <summary>
        /// Same shape and fill rules as the model field, but for the DOT code, and marked not
        /// required (Obbligatorio = false).
        /// </summary>
        private ControlloMasterCheckQueryModel CreateControlloDOT(bool readOnly, MasterCheckSchedaDiLavoroPneumaticoViewModel pneumatico)
        {
            var result = new ControlloMasterCheckQueryModel
            {
                Obbligatorio = false,
                ReadOnly = readOnly,
                Tipo = TipoControlloMasterCheckQueryModel.Campo,
                Codice = "CTRL-DOTPENUMATICO",
                Titolo = "tireeditor.dot",
                MostraPulsantiSiNo = false,
                ModelloValore = new ValoreModelloControlloMasterCheckQueryModel
                {
                    ValoreRichiesto = true,
                    Controlli = new List<ControlloValoreModelloControlloMasterCheckQueryModel>
                    {
                        new ControlloValoreModelloControlloMasterCheckQueryModel
                        {
                            Tipo = TipoControlloValoreModelloControlloMasterCheckQueryModel.CampoLibero,
                            Placeholder = "Es. AAAA 1220"
                        }
                    }
                }
            };
            if (pneumatico != null)
            {
                result.Esito = new EsitoControlloMasterCheckQueryModel();
                // Valore holds the DOT text, or an empty string when it is absent. A
                // whitespace-only DOT is stored but does not set Positivo.
                result.Esito.Valore = pneumatico.Dot.Match(x => x, string.Empty);
                if (!string.IsNullOrWhiteSpace(result.Esito.Valore.ToString()))
                {
                    result.Esito.TipoEsito = TipoEsitoControlloMasterCheckQueryModel.Positivo;
                }
            }

            return result;
        }
        /// <summary>
        /// Builds the required yes/no condition control. A negative answer allows a comment, photos
        /// and multiple reasons chosen from the resource strings, without a front/rear split.
        /// ReadOnly is not set here. isNuovo decides what an unrecorded condition shows.
        /// </summary>
        private ControlloMasterCheckQueryModel CreateControlloCondizioneConformita(ControlloPneumatico controlloPneumatico, bool isNuovo = false)
        {
            var result = new ControlloMasterCheckQueryModel
            {
                Obbligatorio = true,
                Tipo = TipoControlloMasterCheckQueryModel.Campo,
                Codice = "CTRL-CONDIZIONECONFORMITAPENUMATICO",
                Titolo = "tireeditor.condizioneconformita",
                MostraPulsantiSiNo = true,
                ModelloEsitoNegativo = new ModelloEsitoNegativoControlloCustomMasterCheckQueryModel
                {
                    PossibilitaCommento = true,
                    PossibilitaFoto = true,
                    SuddivisioneAnteriorePosteriore = false,
                    TipoSceltaMotivazioni = TipoSceltaMotivazioni.SceltaMultipla,
                    Motivazioni = new List<string>
                    {
                        MasterCheckQueryResources.SottoIlLimite,
                        MasterCheckQueryResources.NonOmologatoLibretto,
                        MasterCheckQueryResources.PneumaticiDifferentiSulloStessoAsse,
                        MasterCheckQueryResources.Ernia,
                        MasterCheckQueryResources.UsuraAnomala,
                        MasterCheckQueryResources.Foratura,
                        MasterCheckQueryResources.Anni,
                        MasterCheckQueryResources.PressioneBassa,
                        MasterCheckQueryResources.Altro
                    }
                }
            };

            // An Esito is built only when a condition was actually recorded. Any recorded type
            // other than Positivo is mapped to Negativo.
            if (controlloPneumatico != null && controlloPneumatico.CondizionePneumatico.Tipo != TipoEsitoControlloMasterCheck.NonImpostato)
            {
                result.Esito = new EsitoControlloMasterCheckQueryModel();
                result.Esito.TipoEsito = controlloPneumatico.CondizionePneumatico.Tipo == TipoEsitoControlloMasterCheck.Positivo
                    ? TipoEsitoControlloMasterCheckQueryModel.Positivo
                    : TipoEsitoControlloMasterCheckQueryModel.Negativo;

                if (result.Esito.TipoEsito == TipoEsitoControlloMasterCheckQueryModel.Negativo)
                {
                    // Each negative detail is read from the optional EsitoNegativo and falls back
                    // to an empty string or empty list when absent; the comment is also optional
                    // inside it. MotivazioniAnteriori and MotivazioniPosteriori both receive the
                    // same reason texts, since the control has no front/rear split.
                    result.Esito.EsitoNegativo = new EsitoNegativoControlloMasterCheckQueryModel
                    {
                        Commento = controlloPneumatico
                            .CondizionePneumatico
                            .EsitoNegativo
                            .Match(x => x.Commento.Match(m => m.Valore, string.Empty), string.Empty),
                        ListaFoto = controlloPneumatico
                            .CondizionePneumatico
                            .EsitoNegativo
                            .Match(x => x.ListaFoto.ToList(), new List<Guid>()),
                        MotivazioniAnteriori = controlloPneumatico
                            .CondizionePneumatico
                            .EsitoNegativo
                            .Match(x => x.MotivazioniEsitoNegativo.Select(m => m.Testo).ToList(),
                            Enumerable.Empty<string>().ToList()),
                        MotivazioniPosteriori = controlloPneumatico
                            .CondizionePneumatico
                            .EsitoNegativo
                            .Match(x => x.MotivazioniEsitoNegativo.Select(m => m.Testo).ToList(),
                            Enumerable.Empty<string>().ToList()),
                    };
                }
            }
            else if(isNuovo)
            {
                // This branch is reached only when the outer test failed, that is, when the
                // control is null or NonImpostato, so this condition holds here. A new check with
                // nothing recorded is shown as Positivo with no negative details.
                if (controlloPneumatico == null || controlloPneumatico.CondizionePneumatico.Tipo == TipoEsitoControlloMasterCheck.NonImpostato)
                {
                    result.Esito = new EsitoControlloMasterCheckQueryModel();
                    result.Esito.TipoEsito = TipoEsitoControlloMasterCheckQueryModel.Positivo;
                    result.Esito.EsitoNegativo = null;
                }
            }

            // When a condition was neither recorded nor new, the control is returned without
            // assigning Esito.
            return result;
        }
    }
}

/*
 * Builds the query models for individual master check controls: the lamp check, grouped by lamp
 * position, and a set of single-choice or checkbox controls for new tire, tire category,
 * anti-theft bolt position, fuel type and tire brand. Each method creates a fresh
 * ControlloMasterCheckQueryModel and sets its fixed code, title key and value model. When a source
 * tire or vehicle detail is supplied, it fills Esito from that object and marks it as Eccezione
 * when a meaningful value is already present. The lamp builder reads the class fields masterCheck
 * and dettaglioVeicolo, so both must be populated before it runs. The choice builders take their
 * options from the class's query fields, and the brand builder keeps the brand list in the marche
 * field for later calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using PosizioneLampada = Priberex.DmcPlus.CentroServizi.Contracts.QueryModels.PosizioneLampada;
using PosizioneLampadaControllo = Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.PosizioneLampada;
using CategoriaPneumatico = Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CategoriaPneumatico;
#pragma warning disable 1591

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL
{
    public partial class MasterCheckQuery : EFAggregateRootQuery<MasterCheck>, IMasterCheckQuery
    {
        /// <summary>
        /// Each excluded-codes sequence removes lamp codes from its own group only (front, side,
        /// rear, centre), so a code excluded for the front still appears for the rear. The result
        /// lists front, side and rear groups in that order, each left before right, then the single
        /// centre group.
        /// </summary>
        private ControlloMasterCheckQueryModel CreaControlloLampade(IEnumerable<string> codiciLampadeAnterioriEsclusi, IEnumerable<string> codiciLampadeLateraliEsclusi, IEnumerable<string> codiciLampadePosterioriEsclusi, IEnumerable<string> codiciLampadeCentraliEsclusi)
        {
            // Only the first control of type Lampade is used. If there is none, the model skips
            // every lamp group and leaves Obbligatorio, Tipo and Codice at their defaults, but it
            // still goes through ValidaControlloSpeciale below.
            ControlloMasterCheck controllo = masterCheck.Controlli.FirstOrDefault(m => m.Tipo == TipoModelloControlloMasterCheck.Lampade);

            ControlloMasterCheckQueryModel controlloQueryModel = new ControlloMasterCheckQueryModel();

            if (controllo != null)
            {
                controlloQueryModel.Obbligatorio = controllo.Obbligatorio;
                controlloQueryModel.Tipo = TipoControlloMasterCheckQueryModel.LampadeInSerie;
                controlloQueryModel.Codice = "LA";
                controlloQueryModel.CategoriaControllo = CategoriaControlloMasterCheck.TergiLampade.Codice;

                // This is the number of sides per group: 2 means left then right. For a car this
                // gives 2 front + 2 side + 2 rear + 1 centre = 7 lamp groups. A motorcycle gets
                // only the left positions, giving 1 + 1 + 1 + 1 = 4 groups.
                int numeroMoltiplicatori = 2;

                // veicolo = Moto
                if (dettaglioVeicolo.Tipo == TipoVeicolo.Moto.Codice)
                    numeroMoltiplicatori = 1;

                for (var i = 0; i < numeroMoltiplicatori; i++)
                {
                    ControlloLampadeQueryModel controlloLampadaAnterioreQueryModel = new ControlloLampadeQueryModel();
                    // Index 0 maps to the left position and index 1 to the right. This mapping
                    // must match the domain position chosen on the next line, or recorded results
                    // would attach to the wrong side.
                    controlloLampadaAnterioreQueryModel.Posizione = (i == 0) ? PosizioneLampada.AnterioreSinistro : PosizioneLampada.AnterioreDestro;

                    // The recorded lamp may be null when nothing was stored for this position. It
                    // is passed to CreateControlloLampada as is for every code in the group.
                    ControlloLampada controlloLampadaAnteriore = masterCheck.ControlloLampade.Lampade.FirstOrDefault(m => m.Posizione == ((i == 0) ? PosizioneLampadaControllo.AnterioreSinistro : PosizioneLampadaControllo.AnterioreDestro));

                    // Codes keep the order of CodiciAnteriori minus the exclusions. Each label
                    // comes from the resource manager keyed by the code itself, and
                    // ResourceManager.GetString returns null when no resource has that name.
                    foreach (string item in ControlloLampada.CodiciAnteriori.Where(x => !codiciLampadeAnterioriEsclusi.Contains(x)))
                        controlloLampadaAnterioreQueryModel.Controlli.Add(CreateControlloLampada(controlloLampadaAnteriore, item, Resources.MasterCheckQuery.ResourceManager.GetString(item)));

                    controlloQueryModel.Lampade.Add(controlloLampadaAnterioreQueryModel);
                }

                for (int i = 0; i < numeroMoltiplicatori; i++)
                {
                    ControlloLampadeQueryModel controlloLampadaLateraleQueryModel = new ControlloLampadeQueryModel();
                    controlloLampadaLateraleQueryModel.Posizione = (i == 0) ? PosizioneLampada.LateraleSinistro : PosizioneLampada.LateraleDestro;

                    ControlloLampada controlloLampadaLaterale = masterCheck.ControlloLampade.Lampade.FirstOrDefault(m => m.Posizione == ((i == 0) ? PosizioneLampadaControllo.LateraleSinistro : PosizioneLampadaControllo.LateraleDestro));

                    // Side lamps draw their codes from CodiciDirezioni and filter them with the
                    // side exclusions, following the same left/right pattern as the front group.
                    foreach (string item in ControlloLampada.CodiciDirezioni.Where(x => !codiciLampadeLateraliEsclusi.Contains(x)))
                        controlloLampadaLateraleQueryModel.Controlli.Add(CreateControlloLampada(controlloLampadaLaterale, item, Resources.MasterCheckQuery.ResourceManager.GetString(item)));

                    controlloQueryModel.Lampade.Add(controlloLampadaLateraleQueryModel);
                }

                for (var i = 0; i < numeroMoltiplicatori; i++)
                {
                    ControlloLampadeQueryModel controlloLampadaPosterioreQueryModel = new ControlloLampadeQueryModel();
                    controlloLampadaPosterioreQueryModel.Posizione = (i == 0) ? PosizioneLampada.PosterioreSinistro : PosizioneLampada.PosterioreDestro;

                    ControlloLampada controlloLampadaPosteriore = masterCheck.ControlloLampade.Lampade.FirstOrDefault(m => m.Posizione == ((i == 0) ? PosizioneLampadaControllo.PosterioreSinistro : PosizioneLampadaControllo.PosterioreDestro));

                    // Rear lamps use CodiciPosteriori with the rear exclusions, and their labels
                    // are resolved by code as in the other groups.
                    foreach (string item in ControlloLampada.CodiciPosteriori.Where(x => !codiciLampadePosterioriEsclusi.Contains(x)))
                        controlloLampadaPosterioreQueryModel.Controlli.Add(CreateControlloLampada(controlloLampadaPosteriore, item, Resources.MasterCheckQuery.ResourceManager.GetString(item)));

                    controlloQueryModel.Lampade.Add(controlloLampadaPosterioreQueryModel);
                }

                // The centre group is built once, whatever the vehicle type, so motorcycles still
                // get it.
                ControlloLampadeQueryModel controlloLampadaCentraleQueryModel = new ControlloLampadeQueryModel();

                ControlloLampada controlloLampadaCentrale = masterCheck.ControlloLampade.Lampade.FirstOrDefault(m => m.Posizione == PosizioneLampadaControllo.Centrale);

                controlloLampadaCentraleQueryModel.Posizione = PosizioneLampada.Centrale;
                foreach (string item in ControlloLampada.CodiciCentrali.Where(x => !codiciLampadeCentraliEsclusi.Contains(x)))
                    controlloLampadaCentraleQueryModel.Controlli.Add(CreateControlloLampada(controlloLampadaCentrale, item, Resources.MasterCheckQuery.ResourceManager.GetString(item)));

                controlloQueryModel.Lampade.Add(controlloLampadaCentraleQueryModel);
            }

            // The call runs on every path, including the one where no lamp control exists and no
            // groups were added.
            controlloQueryModel.ValidaControlloSpeciale(false);

            return controlloQueryModel;
        }

        /// <summary>
        /// Builds a single boolean checkbox. Unlike the other builders, this one always sets Esito,
        /// and its value is the nuovo flag itself.
        /// </summary>
        private ControlloMasterCheckQueryModel CreateControlloNuovo(bool readOnly, bool nuovo = false)
        {
            ControlloMasterCheckQueryModel controlloQueryModel = new ControlloMasterCheckQueryModel();
            controlloQueryModel.Obbligatorio = false;
            controlloQueryModel.ReadOnly = readOnly;
            controlloQueryModel.Tipo = TipoControlloMasterCheckQueryModel.SelezioneCheckbox;
            controlloQueryModel.Codice = "CTRL-PENUMATICONUOVO";
            controlloQueryModel.Titolo = "tireeditor.pneumaticonuovo";
            controlloQueryModel.MostraPulsantiSiNo = false;

            controlloQueryModel.ModelloValore = new ValoreModelloControlloMasterCheckQueryModel
            {
                ValoreRichiesto = true,
                Controlli = new List<ControlloValoreModelloControlloMasterCheckQueryModel>
                {
                    new ControlloValoreModelloControlloMasterCheckQueryModel
                    {
                        Tipo = TipoControlloValoreModelloControlloMasterCheckQueryModel.Booleano
                    }
                }
            };

            controlloQueryModel.Esito = new EsitoControlloMasterCheckQueryModel
            {
                Valore = nuovo
            };

            // Only a tire marked as new gets Eccezione. With nuovo false, Esito holds false and no
            // TipoEsito is set.
            if (nuovo)
                controlloQueryModel.Esito.TipoEsito = TipoEsitoControlloMasterCheckQueryModel.Eccezione;

            return controlloQueryModel;
        }

        /// <summary>
        /// This control is mandatory, while the bolt and fuel-type controls are optional. It is
        /// read-only when readOnly is true.
        /// </summary>
        private ControlloMasterCheckQueryModel CreateControlloCategoria(bool readOnly, MasterCheckSchedaDiLavoroPneumaticoViewModel pneumatico)
        {
            // Categories are fetched again on every call, and this happens before the model is
            // built, even when pneumatico is null.
            IReadOnlyList<CategoriaPneumaticoQueryModel> categorie = pneumaticoQuery.CategoriePneumatico();

            ControlloMasterCheckQueryModel controlloQueryModel = new ControlloMasterCheckQueryModel();
            controlloQueryModel.Obbligatorio = true;
            controlloQueryModel.ReadOnly = readOnly;
            controlloQueryModel.Tipo = TipoControlloMasterCheckQueryModel.SelezioneCheckbox;
            controlloQueryModel.Codice = "CTRL-CATEGORIAPENUMATICO";
            controlloQueryModel.Titolo = "tireeditor.categoria";
            controlloQueryModel.MostraPulsantiSiNo = false;

            controlloQueryModel.ModelloValore = new ValoreModelloControlloMasterCheckQueryModel
            {
                ValoreRichiesto = true,
                Controlli = new List<ControlloValoreModelloControlloMasterCheckQueryModel>
                {
                    new ControlloValoreModelloControlloMasterCheckQueryModel
                    {
                        Tipo = TipoControlloValoreModelloControlloMasterCheckQueryModel.Scelta,
                        UnitaMisura = string.Empty,
                        ValoriScelta = categorie.OrderBy(x => x.Descrizione).ToDictionary(x => x.Codice, x => x.Descrizione),
                        NonInserirePrimaOpzioneVuota = true
                    }
                }
            };

            // With no tire, Esito stays unset and the control shows no preselected value.
            if (pneumatico is not null)
            {
                controlloQueryModel.Esito = new EsitoControlloMasterCheckQueryModel
                {
                    Valore = pneumatico.Categoria.Codice
                };

                // Eccezione means a category other than NonImpostata is already chosen. For
                // example, a tire whose category code equals NonImpostata.Codice keeps Valore set
                // but gets no TipoEsito.
                if (CategoriaPneumatico.NonImpostata.Codice != pneumatico.Categoria.Codice)
                    controlloQueryModel.Esito.TipoEsito = TipoEsitoControlloMasterCheckQueryModel.Eccezione;
            }

            return controlloQueryModel;
        }


        /// <summary>
        /// The options are not loaded from a query: they come from the public static properties of
        /// PosizioneBulloneAntifurto that have that same type.
        /// </summary>
        private ControlloMasterCheckQueryModel CreateControlloPosizioneBulloneAntifurto(DettaglioVeicolo dettaglioVeicolo)
        {
            Dictionary<string, string> posizioni = new Dictionary<string, string>();

            typeof(PosizioneBulloneAntifurto).GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
              .Where(p => p.PropertyType == typeof(PosizioneBulloneAntifurto))
              .ToList()
              .ForEach(p =>
              {
                  // If two properties share a Codice, the first one met in reflection order wins
                  // and later ones are skipped instead of throwing. The label is the instance's
                  // ToString.
                  if (p.GetValue(null) is PosizioneBulloneAntifurto psnBulloneAntifurto
                      && !posizioni.ContainsKey(psnBulloneAntifurto.Codice))
                      posizioni.Add(psnBulloneAntifurto.Codice, psnBulloneAntifurto.ToString());
              });

            ControlloMasterCheckQueryModel controlloQueryModel = new ControlloMasterCheckQueryModel();
            controlloQueryModel.Obbligatorio = false;
            controlloQueryModel.ReadOnly = false;
            controlloQueryModel.Tipo = TipoControlloMasterCheckQueryModel.SelezioneCheckbox;
            controlloQueryModel.Codice = "CTRL-POSIZIONEBULLONEANTIFURTO";
            controlloQueryModel.Titolo = "mastercheck.posizionebulloneantifurto";
            controlloQueryModel.MostraPulsantiSiNo = false;

            controlloQueryModel.ModelloValore = new ValoreModelloControlloMasterCheckQueryModel
            {
                ValoreRichiesto = true,
                Controlli = new List<ControlloValoreModelloControlloMasterCheckQueryModel> {
                    new ControlloValoreModelloControlloMasterCheckQueryModel
                    {
                        Tipo = TipoControlloValoreModelloControlloMasterCheckQueryModel.Scelta,
                        UnitaMisura = string.Empty,
                        ValoriScelta = posizioni,
                        NonInserirePrimaOpzioneVuota = true
                    }
                }
            };

            // A null vehicle detail leaves Esito unset.
            if (dettaglioVeicolo is not null)
            {
                controlloQueryModel.Esito = new EsitoControlloMasterCheckQueryModel
                {
                    Valore = dettaglioVeicolo.BulloneAntifurto
                };

                // Whitespace or an empty BulloneAntifurto counts as not set: Valore still holds
                // that string, but TipoEsito is not marked.
                if (!string.IsNullOrWhiteSpace(dettaglioVeicolo.BulloneAntifurto))
                    controlloQueryModel.Esito.TipoEsito = TipoEsitoControlloMasterCheckQueryModel.Eccezione;
            }

            return controlloQueryModel;
        }

        private async Task<ControlloMasterCheckQueryModel> CreateControlloTipoAlimentazione(DettaglioVeicolo dettaglioVeicolo)
        {
            Dictionary<string, string> valoriScelta = new Dictionary<string, string>();

            // The options come back keyed by Guid. They are copied into a string-keyed dictionary
            // because ValoriScelta is built with string keys, as in the other choice builders.
            Dictionary<Guid, string> tipiAlimentazione = await tipoAlimentazioneQuery.DropDownTipiAlimentazioneAsync();

            foreach (Guid key in tipiAlimentazione.Keys)
                valoriScelta.Add(key.ToString(), tipiAlimentazione[key]);

            ControlloMasterCheckQueryModel controlloQueryModel = new ControlloMasterCheckQueryModel();
            controlloQueryModel.Obbligatorio = false;
            controlloQueryModel.ReadOnly = false;
            controlloQueryModel.Tipo = TipoControlloMasterCheckQueryModel.SelezioneCheckbox;
            controlloQueryModel.Codice = "CTRL-TIPOALIMENTAZIONE";
            controlloQueryModel.Titolo = "mastercheck.tipoalimentazione";
            controlloQueryModel.MostraPulsantiSiNo = false;
            controlloQueryModel.ModelloValore = new ValoreModelloControlloMasterCheckQueryModel
            {
                ValoreRichiesto = true,
                Controlli = new List<ControlloValoreModelloControlloMasterCheckQueryModel>
                {
                    new ControlloValoreModelloControlloMasterCheckQueryModel
                    {
                        Tipo = TipoControlloValoreModelloControlloMasterCheckQueryModel.Scelta,
                        UnitaMisura = string.Empty,
                        ValoriScelta = valoriScelta,
                        NonInserirePrimaOpzioneVuota = true
                    }
                }
            };

            if (dettaglioVeicolo is not null)
            {
                // Valore holds the nullable Guid itself, not its string form, so it differs in
                // type from the option keys built above.
                controlloQueryModel.Esito = new EsitoControlloMasterCheckQueryModel
                {
                    Valore = dettaglioVeicolo.IdTipoAlimentazione
                };
                // Eccezione requires both a value and a non-empty Guid. Null or Guid.Empty leaves
                // the result unmarked.
                if (dettaglioVeicolo.IdTipoAlimentazione.HasValue)
                    if (dettaglioVeicolo.IdTipoAlimentazione.Value != Guid.Empty)
                        controlloQueryModel.Esito.TipoEsito = TipoEsitoControlloMasterCheckQueryModel.Eccezione;
            }

            return controlloQueryModel;
        }

        /// <summary>
        /// The brand list is loaded only on the first call to this method on an instance. Later
        /// calls reuse the marche field, so brands added after that first load do not appear.
        /// </summary>
        private async Task<ControlloMasterCheckQueryModel> CreateControlloMarca(bool readOnly, MasterCheckSchedaDiLavoroPneumaticoViewModel pneumatico)
        {
            if (marche == null)
            {
                marche = await marcaPneumaticoQuery.GetAllAsync();
            }

            ControlloMasterCheckQueryModel controlloQueryModel = new ControlloMasterCheckQueryModel();
            controlloQueryModel.Obbligatorio = true;
            controlloQueryModel.ReadOnly = readOnly;
            controlloQueryModel.Tipo = TipoControlloMasterCheckQueryModel.SelezioneCheckbox;
            controlloQueryModel.Codice = "CTRL-MARCAPENUMATICO";
            controlloQueryModel.Titolo = "tireeditor.marca";
            controlloQueryModel.MostraPulsantiSiNo = false;

            controlloQueryModel.ModelloValore = new ValoreModelloControlloMasterCheckQueryModel
            {
                ValoreRichiesto = true,
                Controlli = new List<ControlloValoreModelloControlloMasterCheckQueryModel>
                {
                    new ControlloValoreModelloControlloMasterCheckQueryModel
                    {
                        Tipo = TipoControlloValoreModelloControlloMasterCheckQueryModel.Scelta,
                        UnitaMisura = string.Empty,
                        ValoriScelta = marche.ToDictionary(x => x.Id.ToString(), x => x.Nome),
                        NonInserirePrimaOpzioneVuota = true
                    }
                }
            };

            if (pneumatico is not null)
            {
                // A non-null pneumatico must carry an IdMarca value here, because reading .Value
                // on an empty nullable throws InvalidOperationException.
                controlloQueryModel.Esito = new EsitoControlloMasterCheckQueryModel
                {
                    Valore = pneumatico.IdMarca.Value
                };

                // The cast works because Valore was just set to a Guid. Guid.Empty counts as no
                // brand chosen and leaves TipoEsito unset.
                if ((Guid)controlloQueryModel.Esito.Valore != Guid.Empty)
                    controlloQueryModel.Esito.TipoEsito = TipoEsitoControlloMasterCheckQueryModel.Eccezione;
            }

            return controlloQueryModel;
        }
    }
}

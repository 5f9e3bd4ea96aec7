/*
 * Builds the fixed part of the master check's query model: one entry per control of the
 * `masterCheck` field, taken in `Ordine` order. `masterCheck` must be set before this runs, and
 * `dettaglioVeicolo` is read when it is present. Each control's domain type code is parsed into
 * the query-model type, and a switch fills the entry according to that type. Generic controls get
 * full detail: value and negative-outcome templates plus the recorded outcome. Summary controls
 * get only id, title and code, while the tyre, suspension and bulb groups get a fixed code and
 * category. Light mode trims some value-template data.
 */
#nullable disable
namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL
{
    using System.Collections.Generic;
    using System.Linq;
    using Priberex.DddInfrastructure.Core;
    using Priberex.DddInfrastructure.EF;
    using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
    using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
    using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
    using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
    using Priberex.DmcPlus.CentroServizi.Domain.Queries;
    using Priberex.DmcPlus.Infrastructure.Services;
    using Microsoft.EntityFrameworkCore;

    /// <summary>
    /// Classe query per l'ottenimento dai dati per creare la parte di coda del mastercheck.
    /// </summary>
    public partial class MasterCheckQuery : EFAggregateRootQuery<MasterCheck>, IMasterCheckQuery
    {
        /// <summary>
        /// Crea i controlli base del mastercheck: quelli fissi.
        /// </summary>
        /// <param name="isLight">Indica se il mastercheck in fase di creazione è light.</param>
        /// <returns>I controlli del mastercheck.</returns>
        private IEnumerable<ControlloMasterCheckQueryModel> CreaControlliBaseMasterCheck(
        bool isLight = false)
        {
            // Every control adds exactly one entry. A type that matches no case still yields an
            // entry carrying only `Obbligatorio` and `Tipo`.
            var result = new List<ControlloMasterCheckQueryModel>();

            // `OrderBy` is stable, so controls with equal `Ordine` keep their original relative
            // order.
            var listaControlli = this.masterCheck.Controlli.OrderBy(m => m.Ordine);
            foreach (var controllo in listaControlli)
            {
                var controlloQueryModel = new ControlloMasterCheckQueryModel();
                controlloQueryModel.Obbligatorio = controllo.Obbligatorio;
                // The switch runs on this parsed value, not on the domain type. `Obbligatorio` is
                // set before it, so every type carries it.
                controlloQueryModel.Tipo = TipoControlloMasterCheckQueryModelLookUp.Parse(
                    controllo.Tipo.Codice);
                switch (controlloQueryModel.Tipo)
                {
                    case TipoControlloMasterCheckQueryModel.Generico:
                        controlloQueryModel.Id = controllo.Id.Value;
                        controlloQueryModel.Tipo = TipoControlloMasterCheckQueryModel.Generico;
                        controlloQueryModel.Titolo = controllo.Testo;
                        // The next-maintenance control gets its `Testo` only when the vehicle
                        // detail and its service interval both exist. For example, an interval of
                        // 30000 is formatted into the resource text; otherwise `Testo` stays
                        // unset.
                        if (controllo.CodiceControllo == ControlloMasterCheckQueryModel.CodiceControlloProssimaManutenzione)
                        {
                            if (this.dettaglioVeicolo != null)
                            {
                                if (this.dettaglioVeicolo.IntervalloTagliando != null)
                                {
                                    controlloQueryModel.Testo = string.Format(
                                    Resources.MasterCheckQuery.IntervalloTagliandoOgniKm,
                                    this.dettaglioVeicolo.IntervalloTagliando.Value);
                                }
                            }

                            // In light mode, key "0" is removed from the choices of the first
                            // single-choice sub-control of this control's value template. The `is
                            // Just` check guarantees that `ForceGetValue` has a value. The removal
                            // is done before the value template is mapped below, which reads
                            // `ValoriScelta` from the same template.
                            if (isLight && controllo.ModelloValore is Just<ModelloValoreControlloMasterCheck>)
                            {
                                var modelloControllo = controllo.ModelloValore.ForceGetValue();
                                var controlliPerRegolaSlc = modelloControllo.Controlli.FirstOrDefault(
                                    x => x.Tipo == TipoControlloValoreModelloControlloMasterCheck.SceltaSingola);
                                // If there is no single-choice sub-control, or it has no "0" key,
                                // nothing is changed.
                                if (controlliPerRegolaSlc != null && controlliPerRegolaSlc.ValoriScelta.ContainsKey("0"))
                                {
                                    controlliPerRegolaSlc.ValoriScelta.Remove("0");
                                }
                            }
                        }

                        controlloQueryModel.MostraPulsantiSiNo = controllo.MostraPulsantiSiNo;
                        controlloQueryModel.Codice = controllo.CodiceControllo;
                        controlloQueryModel.MostraNonVerificabile = controllo.MostraNonVerificabile;
                        controlloQueryModel.CategoriaControllo = controllo.CategoriaControllo.Codice;

                        // When the control has no negative-outcome template, the model gets the
                        // default (null). `Motivazioni` is a deferred `Select` over the domain
                        // reasons, not a materialised list.
                        controlloQueryModel.ModelloEsitoNegativo = controllo.ModelloEsitoNegativo.Match(
                            x => new ModelloEsitoNegativoControlloCustomMasterCheckQueryModel()
                            {
                                Motivazioni = x.MotivazioniEsitoNegativo.Select(m => m.Testo),
                                PossibilitaCommento = x.PossibilitaCommento,
                                PossibilitaFoto = x.PossibilitaFoto,
                                SuddivisioneAnteriorePosteriore = x.SuddivisioneAnteriorePosteriore,
                                TipoSceltaMotivazioni = TipoSceltaMotivazioniLookUp.Parse(
                                    x.TipoSceltaMotivazioni.Codice),
                            },
                            () => default(ModelloEsitoNegativoControlloCustomMasterCheckQueryModel));

                        // This is equivalent to "not light, or not the climate control". In light
                        // mode the climate control is left with no `ModelloValore`; every other
                        // control gets it mapped, or null when the template is absent.
                        if (!isLight || (isLight && controllo.CodiceControllo != ControlloMasterCheckQueryModel.CodiceControlloClimatizzazione))
                        {
                            // Missing unit of measure and missing negative threshold map to empty
                            // strings rather than null.
                            controlloQueryModel.ModelloValore = controllo.ModelloValore.Match(
                            x =>
                                new ValoreModelloControlloMasterCheckQueryModel()
                                {
                                    ValoreRichiesto = x.ValoreRichiesto,
                                    Controlli = x.Controlli.Select(
                                        m => new ControlloValoreModelloControlloMasterCheckQueryModel()
                                        {
                                            Tipo = TipoControlloValoreModelloControlloMasterCheckQeryModelLookUp.Parse(
                                                m.Tipo.Codice),
                                            UnitaMisura = m.UnitaMisura.Match(a => a.Etichetta, string.Empty),
                                            ValoriScelta = m.ValoriScelta,
                                            ValoreSogliaPerEsitoNegativo = m.ValoreSogliaPerEsitoNegativo.Match(
                                            c => c, string.Empty),
                                        }),
                                },
                            () => default(ValoreModelloControlloMasterCheckQueryModel));
                        }

                        // The outcome is null when the control has no recorded outcome. Negative
                        // reasons are split by position: `Anteriore` and `NonDefinita` go to the
                        // front list and `Posteriore` to the rear one, so any other position
                        // appears in neither. These lists are materialised with `ToList`. `Valore`
                        // is null when either the outcome value or its inner value is absent.
                        controlloQueryModel.Esito = controllo.Esito.Match(
                            x => new EsitoControlloMasterCheckQueryModel()
                        {
                            TipoEsito = TipoEsitoControlloMasterCheckQueryModelLookUp.Parse(
                                x.Tipo.Codice),
                            EsitoNegativo = x.EsitoNegativo.Match(
                                e => new EsitoNegativoControlloMasterCheckQueryModel()
                                {
                                    Commento = e.Commento.Match(s => s.Valore, () => default),

                                    ListaFoto = e.ListaFoto.ToList(),

                                    MotivazioniAnteriori = e.MotivazioniEsitoNegativo.Where(
                                        s => s.Posizione == PosizioneControlloMasterCheck.Anteriore || s.Posizione == PosizioneControlloMasterCheck.NonDefinita).Select(
                                        j => j.Testo).ToList(),

                                    MotivazioniPosteriori = e.MotivazioniEsitoNegativo.Where(
                                        s => s.Posizione == PosizioneControlloMasterCheck.Posteriore).Select(
                                        j => j.Testo).ToList(),
                                },
                            () => default(EsitoNegativoControlloMasterCheckQueryModel)),
                            Valore = x.EsitoValore.Match(
                            e => e.Valore.Match(s => s, () => default(string)),
                            () => default(string)),
                        }, () => default(EsitoControlloMasterCheckQueryModel));

                        break;
                    // Summary controls carry no category, templates or outcome, only
                    // identification and title.
                    case TipoControlloMasterCheckQueryModel.Riassuntivo:
                        controlloQueryModel.Id = controllo.Id.Value;
                        controlloQueryModel.Tipo = TipoControlloMasterCheckQueryModel.Riassuntivo;
                        controlloQueryModel.Titolo = controllo.Testo;
                        controlloQueryModel.Codice = controllo.CodiceControllo;
                        break;
                    // The tyre group takes neither Id nor title from the domain control. It gets
                    // the fixed code "PN" and the code of the domain's tyre category.
                    case TipoControlloMasterCheckQueryModel.ControlloPneumatici:
                        controlloQueryModel.Tipo = TipoControlloMasterCheckQueryModel.ControlloPneumatici;
                        controlloQueryModel.Codice = "PN";
                        controlloQueryModel.CategoriaControllo = CategoriaControlloMasterCheck.Pneumatici.Codice;

                        break;
                    // Same pattern as the tyre group, with code "FR" and the braking/suspension
                    // category.
                    case TipoControlloMasterCheckQueryModel.ControlloSospensioni:
                        controlloQueryModel.Tipo = TipoControlloMasterCheckQueryModel.ControlloSospensioni;
                        controlloQueryModel.Codice = "FR";
                        controlloQueryModel.CategoriaControllo = CategoriaControlloMasterCheck.FrenanteSospensioni.Codice;

                        break;
                    // Same pattern, with code "LA" and the wiper/lamp category.
                    case TipoControlloMasterCheckQueryModel.ControlloLampadine:
                        controlloQueryModel.Tipo = TipoControlloMasterCheckQueryModel.ControlloLampadine;
                        controlloQueryModel.Codice = "LA";
                        controlloQueryModel.CategoriaControllo = CategoriaControlloMasterCheck.TergiLampade.Codice;

                        break;
                }

                result.Add(controlloQueryModel);
            }

            // The list is empty when the master check has no controls.
            return result;
        }
    }
}

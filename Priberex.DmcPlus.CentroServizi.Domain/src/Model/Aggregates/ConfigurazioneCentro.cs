/*
 * Holds the per-centre settings aggregate: a default master-check template, two day counts, a set
 * of feature flags, SMS notification settings and the set of master-check template ids the centre
 * uses. A new instance is built with the centre, the default template and the SMS settings.
 * Modifica then overwrites the template and the scalar settings in one call. The used-template set
 * changes only through the toggle and add methods. The toggle reports errors through
 * ConfigurazioneCentroHandlerErrori when the template being removed is the default or is the last
 * one left.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using ConfigurazioneCentroResource = Priberex.DmcPlus.CentroServizi.Domain.Resources.ConfigurazioneCentro;
using Priberex.DddInfrastructure.Validation;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates
{
    public class ConfigurazioneCentro : RaiseEventsAuditedAggregateRoot
    {
        public Identity IdCentro { get; private set; }
        public Identity IdTemplateMasterCheckPredefinito { get; private set; }
        /// <summary>
        /// Both day counts start at 14 and keep that value until Modifica is called, which clamps
        /// negatives to zero.
        /// </summary>
        public int NumeroGiorniPassati { get; private set; } = 14;
        public int NumeroGiorniFuturi { get; private set; } = 14;
        public bool PermettiAssegnazioneLavoriAccettatori { get; private set; }
        public bool NascondiPrezziNelMasterCheck { get; private set; }
        public bool AbilitaGenerazioneProblemiVersioneLight { get; private set; }
        public bool CompilazioneAutomaticaKilometriPercorrenzaAnnui { get; private set; }
        public bool CompilazioneAutomaticaRichiamiPerLeInversioni { get; private set; }
        public bool InvertiOrdinamentoSchedeInConsegna { get; private set; }
        public bool InvertiOrdinamentoSchedeTerminate { get; private set; }
        public bool ProponiTemplateMasterCheckInBaseAlTipoAlimentazione { get; private set; }
        public bool SpostaSchedeInStatoDaFareAutomaticamente { get; private set; }
        public bool SpostaSchedeInStatoTerminatoAutomaticamente { get; private set; }
        public bool ApriMasterCheckDopoSpostamentoInVeicoliDaFare { get; private set; }
        public bool MostraOpzioneNelMasterCheckPerSpostamentoVeicoliInSvolgimento { get; private set; }

        /// <summary>
        /// Starts empty and is replaced as a whole list, never edited in place, so a caller holding
        /// an earlier reference keeps the old contents.
        /// </summary>
        public ImmutableList<ConfigurazioneNotificaSms> ConfigurazioniNotificheSms { get; private set; } =
            ImmutableList.Create<ConfigurazioneNotificaSms>();

        /// <summary>
        /// Starts empty in every constructor, so a new configuration uses no template until the
        /// toggle or add method runs; the default template is not put here automatically.
        /// </summary>
        public ImmutableList<Identity> IdsTemplateMasterCheckUtilizzati { get; private set; } =
            ImmutableList.Create<Identity>();

        /// <summary>
        /// Sets only the ids; the SMS list and the used-template list keep their empty initial
        /// values.
        /// </summary>
        private ConfigurazioneCentro(Identity id, Identity idCentro, Identity idTemplateMasterCheckPredefinito) :
            base(id)
        {
            IdCentro = idCentro;
            IdTemplateMasterCheckPredefinito = idTemplateMasterCheckPredefinito;
        }

        /// <summary>
        /// Takes only the Id of the centre and of the template, so the aggregate stores references,
        /// not the objects. The SMS settings are copied into an immutable snapshot, and duplicates
        /// are kept.
        /// </summary>
        internal ConfigurazioneCentro(Identity id, Centro centro, TemplateMasterCheck templateMasterCheckPredefinito,
            IEnumerable<ConfigurazioneNotificaSms> configurazioniNotificheSms) : this(id, centro.Id,
            templateMasterCheckPredefinito.Id)
        {
            ConfigurazioniNotificheSms = configurazioniNotificheSms.ToImmutableList();
        }

        /// <summary>
        /// Overwrites every scalar setting at once, so callers must pass the current value of each
        /// flag they don't mean to change. It does not touch the SMS list or the used-template set.
        /// </summary>
        public void Modifica(TemplateMasterCheck templateMasterCheckPredefinito,
            int numeroGiorniPassati, int numeroGiorniFuturi,
            bool permettiAssegnazioneLavoriAccettatori, bool nascondiPrezziNelMasterCheck,
            bool abilitaGenerazioneProblemiVersioneLight,
            bool compilazioneAutomaticaKilometriPercorrenzaAnnui,
            bool compilazioneAutomaticaRichiamiPerLeInversioni, bool invertiOrdinamentoSchedeInConsegna,
            bool invertiOrdinamentoSchedeTerminate,
            bool proponiTemplateMasterCheckInBaseAlTipoAlimentazione, bool spostaSchedeInStatoDaFareAutomaticamente,
            bool spostaSchedeInStatoTerminatoAutomaticamente, bool apriMasterCheckDopoSpostamentoInVeicoliDaFare,
            bool mostraOpzioneNelMasterCheckPerSpostamentoVeicoliInSvolgimento)
        {
            IdTemplateMasterCheckPredefinito = templateMasterCheckPredefinito.Id;
            // Negative values become 0 and others pass unchanged, for example -3 gives 0 and 7
            // stays 7; the same rule applies to the future-days count on the next line.
            NumeroGiorniPassati = numeroGiorniPassati >= 0 ? numeroGiorniPassati : 0;
            NumeroGiorniFuturi = numeroGiorniFuturi >= 0 ? numeroGiorniFuturi : 0;
            PermettiAssegnazioneLavoriAccettatori = permettiAssegnazioneLavoriAccettatori;
            NascondiPrezziNelMasterCheck = nascondiPrezziNelMasterCheck;
            AbilitaGenerazioneProblemiVersioneLight = abilitaGenerazioneProblemiVersioneLight;
            CompilazioneAutomaticaKilometriPercorrenzaAnnui = compilazioneAutomaticaKilometriPercorrenzaAnnui;
            CompilazioneAutomaticaRichiamiPerLeInversioni = compilazioneAutomaticaRichiamiPerLeInversioni;
            InvertiOrdinamentoSchedeInConsegna = invertiOrdinamentoSchedeInConsegna;
            InvertiOrdinamentoSchedeTerminate = invertiOrdinamentoSchedeTerminate;
            ProponiTemplateMasterCheckInBaseAlTipoAlimentazione = proponiTemplateMasterCheckInBaseAlTipoAlimentazione;
            SpostaSchedeInStatoDaFareAutomaticamente = spostaSchedeInStatoDaFareAutomaticamente;
            SpostaSchedeInStatoTerminatoAutomaticamente = spostaSchedeInStatoTerminatoAutomaticamente;
            ApriMasterCheckDopoSpostamentoInVeicoliDaFare = apriMasterCheckDopoSpostamentoInVeicoliDaFare;
            MostraOpzioneNelMasterCheckPerSpostamentoVeicoliInSvolgimento =
                mostraOpzioneNelMasterCheckPerSpostamentoVeicoliInSvolgimento;
        }

        public void ImpostaConfigurazioniNotificheSms(
            IEnumerable<ConfigurazioneNotificaSms> configurazioniNotificheSms)
        {
            // Replaces the whole list with a snapshot of the input; an empty input clears all
            // centre SMS settings.
            ConfigurazioniNotificheSms = configurazioniNotificheSms.ToImmutableList();
        }
        
        /// <summary>
        /// Metodo che gestisce l'utilizzo di un template master check per il centro.
        /// Esegue il commuta della colleione degli id dei template master check.
        /// </summary>
        /// <param name="templateMasterCheck">Il template master check in questione</param>
        public void CommutaUtilizzoTemplateMasterCheckPerCentro(TemplateMasterCheck templateMasterCheck)
        {
            // Toggle: an id already present is removed after checks, and any other id is added.
            if (IdsTemplateMasterCheckUtilizzati.Contains(templateMasterCheck.Id))
            {
                // A fresh handler and context are made for each call, so errors are collected only
                // for this toggle.
                var errorHandler = new ConfigurazioneCentroHandlerErrori();
                using (var context = errorHandler.CreateContext())
                {
                    // Both checks run inside the same context and neither returns early, so a
                    // template that is both the default and the only one left records CC-01 and
                    // CC-02 together.
                    if (IdTemplateMasterCheckPredefinito == templateMasterCheck.Id)
                    {
                        errorHandler.HandleImpossibileNonUtilizzareTemplateMasterCheckImpostatoComePredefinito(context);
                    }

                    // Count is 1 here only when the id being removed is the sole element. For
                    // example, [A] toggling A hits this check, while [A, B] toggling B removes B
                    // and leaves [A].
                    if (IdsTemplateMasterCheckUtilizzati.Count == 1)
                    {
                        errorHandler.HandleImpossibileNonUtilizzareNeancheUnTemplateMasterCheck(context);
                    }
                }
                // Runs only after the using block has disposed the error context.
                IdsTemplateMasterCheckUtilizzati = IdsTemplateMasterCheckUtilizzati.Remove(templateMasterCheck.Id);
            }
            else
            {
                IdsTemplateMasterCheckUtilizzati = IdsTemplateMasterCheckUtilizzati.Add(templateMasterCheck.Id);
            }
        }

        /// <summary>
        /// Metodo che gestisce l'utilizzo di un template master check per il centro.
        /// Esegue l'aggiunta alla colleione degli id dei template master check.
        /// </summary>
        /// <param name="templateMasterCheck">Il template master check in questione</param>
        public void UtilizzaTemplateMasterCheckPerCentro(TemplateMasterCheck templateMasterCheck)
        {
            // Adding is idempotent, so a repeated call never creates a duplicate id, and this
            // method never removes one.
            if (!IdsTemplateMasterCheckUtilizzati.Contains(templateMasterCheck.Id))
            {
                IdsTemplateMasterCheckUtilizzati = IdsTemplateMasterCheckUtilizzati.Add(templateMasterCheck.Id);
            }
        }
    }

    /// <summary>
    /// Each method adds one error-severity message to the given context, tagged with the aggregate
    /// name, a fixed code and the matching localized resource text.
    /// </summary>
    internal class ConfigurazioneCentroHandlerErrori : ErrorNotificationHandler
    {
        internal void
            HandleImpossibileNonUtilizzareTemplateMasterCheckImpostatoComePredefinito(IErrorNotificationContext context)
        {
            context.AddError(new Message(MessageSeverity.Error,
                nameof(ConfigurazioneCentro),
                "CC-01",
                ConfigurazioneCentroResource.CC_01));
        }

        internal void HandleImpossibileNonUtilizzareNeancheUnTemplateMasterCheck(IErrorNotificationContext context)
        {
            context.AddError(new Message(MessageSeverity.Error,
                nameof(ConfigurazioneCentro),
                "CC-02",
                ConfigurazioneCentroResource.CC_02));
        }
    }
}

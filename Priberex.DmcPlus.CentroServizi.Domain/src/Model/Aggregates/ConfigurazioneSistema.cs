/*
 * Holds the system-wide settings aggregate: language, three master-check template ids, three
 * boolean policy flags, the SMS macro configuration, per-type SMS settings and the file
 * configuration. The template ids are fixed at construction, and the other composite settings are
 * replaced whole through their setter methods. ConfigurazioneNotificaSms looks up the SMS settings
 * for a single notification type.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Globalization;
using System.Linq;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates
{
    public class ConfigurazioneSistema : AuditedAggregateRoot
	{
		public CultureInfo Lingua { get; private set; }
        public Identity IdTemplateMasterCheckPredefinito { get; private set; }
        public Identity IdTemplateMasterCheckVersioneLight { get; private set; }
        public Identity IdTemplateMasterCheckVersioneLightAbilitaProblemi { get; private set; }
        public bool ImpedisciModificaDaApiAlleSchedeDiLavoroGiaInLavorazione { get; private set; }
        public bool RichiediAccettazioneInformativaPrivacy { get; private set; }
        public bool RichiediAccettazioneLavori { get; private set; }
        /// <summary>
        /// Starts as a macro configuration with no macros and an empty string until
        /// ImpostaConfigurazioneMacroNotificheSms replaces it.
        /// </summary>
        public ConfigurazioneMacro ConfigurazioneMacroNotificheSms { get; private set; } =
            new(new List<Macro>(), string.Empty);
        public ImmutableList<ConfigurazioneSistemaNotificaSms> ConfigurazioniNotificheSms { get; private set; } =
            ImmutableList.Create<ConfigurazioneSistemaNotificaSms>();
        /// <summary>
        /// Starts with an empty list and two zero values until ImpostaConfigurazioneFile replaces
        /// it.
        /// </summary>
        public ConfigurazioneFile ConfigurazioneFile { get; private set; } = new(new List<string>(), 0, 0);

        /// <summary>
        /// Only these values are set; the SMS list, macro configuration and file configuration keep
        /// their initializer defaults.
        /// </summary>
        private ConfigurazioneSistema(Identity id, CultureInfo lingua, Identity idTemplateMasterCheckPredefinito, 
            Identity idTemplateMasterCheckVersioneLight, Identity idTemplateMasterCheckVersioneLightAbilitaProblemi) : base(id)
        {
            Lingua = lingua;
            IdTemplateMasterCheckPredefinito = idTemplateMasterCheckPredefinito;
            IdTemplateMasterCheckVersioneLight = idTemplateMasterCheckVersioneLight;
            IdTemplateMasterCheckVersioneLightAbilitaProblemi = idTemplateMasterCheckVersioneLightAbilitaProblemi;
        }

        /// <summary>
        /// Stores only the Id of each template passed in, so the aggregate keeps references rather
        /// than template objects.
        /// </summary>
        internal ConfigurazioneSistema(Identity id, CultureInfo lingua, TemplateMasterCheck templateMasterCheckPredefinito, 
            TemplateMasterCheck templateMasterCheckVersioneLight, TemplateMasterCheck templateMasterCheckVersioneLightAbilitaProblemi) : 
            this(id, lingua, templateMasterCheckPredefinito.Id, templateMasterCheckVersioneLight.Id, templateMasterCheckVersioneLightAbilitaProblemi.Id)
		{

        }

        public void ImpostaConfigurazioniNotificheSms(IEnumerable<ConfigurazioneSistemaNotificaSms> configurazioniNotificheSms)
        {
            // Takes an immutable snapshot and replaces the whole list. The lookup below needs
            // exactly one entry per notification type.
            ConfigurazioniNotificheSms = configurazioniNotificheSms.ToImmutableList();
        }

        public void ImpostaConfigurazioneMacroNotificheSms(ConfigurazioneMacro configurazioneMacroNotificheSms)
        {
            ConfigurazioneMacroNotificheSms = configurazioneMacroNotificheSms;
        }

        public void ImpostaConfigurazioneFile(ConfigurazioneFile configurazioneFile)
        {
            ConfigurazioneFile = configurazioneFile;
        }

        /// <summary>
        /// Single throws InvalidOperationException when no entry matches the type or more than one
        /// does, so a type missing from the list makes this call fail.
        /// </summary>
        public ConfigurazioneSistemaNotificaSms ConfigurazioneNotificaSms(TipoNotificaSms tipoNotifica)
        {
            return ConfigurazioniNotificheSms.Single(x => x.TipoNotifica == tipoNotifica);
        }
    }
}

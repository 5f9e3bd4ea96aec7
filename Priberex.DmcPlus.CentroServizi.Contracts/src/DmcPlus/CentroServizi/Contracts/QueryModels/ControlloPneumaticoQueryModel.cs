/*
 * Represents one tyre as a list of sub-checks keyed by Codice, and reads tyre data out of them.
 * Every getter first finds the sub-check by exact code through GetControllo, then reads its value.
 * Dropdown values are mapped to labels through the sub-check's value model, and placeholder
 * defaults are returned when a control is missing or empty. HaDati tells the tyre validation in
 * ControlloMasterCheckQueryModel whether the tyre has any result worth checking.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
    public class ControlloPneumaticoQueryModel
    {
        public const string CodiceCondizionePneumatico = "CondizionePneumatico";

        public const int UsuraMinima = 2;

        public const int UsuraMedia = 4;

        public const int UsuraOttima = 8;

        public Guid IdPneumatico { get; set; }

        public TipoPneumatico TipoPneumatico { get; set; }

        public PosizionePneumatico Posizione { get; set; }

        public bool ProblemaPosticipato { get; set; }

        public List<ControlloMasterCheckQueryModel> Controlli { get; set; } = new List<ControlloMasterCheckQueryModel>();

        /// <summary>
        /// True when at least one sub-check has a result other than Unknown.
        /// </summary>
        public bool HaDati()
        {
            var controlliNonVuoti = Controlli.Where(c => c.Esito != null && c.Esito.TipoEsito != TipoEsitoControlloMasterCheckQueryModel.Unknown).Count();

            return controlliNonVuoti > 0;
        }

        /// <summary>
        /// The stored Guid is looked up in the choice map by its default string form. The "____"
        /// placeholder is returned when the control is missing, the value is empty or the key is
        /// not found.
        /// </summary>
        public string GetMarca(string defaultValue = "____")
        {
            // When the value is not the default, the control is expected to have a ModelloValore.
            return GetDropDownValue<Guid>(defaultValue, "CTRL-MARCAPENUMATICO");
        }

        public string GetDestinazione(string defaultValue = "")
        {
            return GetDropDownValue<string>(defaultValue, "CTRL-DESTINAZIONEPENUMATICO");
        }

        /// <summary>
        /// True only when the destination value's text equals "d", ignoring case.
        /// </summary>
        public bool IsDestinazioneDeposito()
        {
            var isDestinazioneDeposito = false;

            var controlloDestinazioneGomma = GetControllo("CTRL-DESTINAZIONEPENUMATICO");
            if (controlloDestinazioneGomma != null && controlloDestinazioneGomma.Esito != null && controlloDestinazioneGomma.Esito.Valore != null)
            {
                isDestinazioneDeposito = controlloDestinazioneGomma.Esito.Valore.ToString().ToLowerInvariant() == "d";
            }

            return isDestinazioneDeposito;
        }

        public bool IsDestinazioneSmaltimento()
        {
            var isDestinazioneSmaltimento = false;

            var controlloDestinazioneGomma = GetControllo("CTRL-DESTINAZIONEPENUMATICO");
            if (controlloDestinazioneGomma != null && controlloDestinazioneGomma.Esito != null && controlloDestinazioneGomma.Esito.Valore != null)
            {
                // True only when the destination value's text equals "s", ignoring case.
                isDestinazioneSmaltimento = controlloDestinazioneGomma.Esito.Valore.ToString().ToLowerInvariant() == "s";
            }

            return isDestinazioneSmaltimento;
        }

        public string GetTipoCerchio(string defaultValue = "")
        {
            return GetDropDownValue<string>(defaultValue, "CTRL-TIPOCERCHIO");
        }

        /// <summary>
        /// The default applies only when the control is missing; a present control with no value
        /// returns null.
        /// </summary>
        public string GetUbicazioneCerchio(string defaultValue = "")
        {
            var valoreUbicazioneCerchio = defaultValue;

            var controllo = GetControllo("CTRL-UBICAZIONE");

            if (controllo != null)
            {
                valoreUbicazioneCerchio = controllo.GetControlValue<string>();
            }

            return valoreUbicazioneCerchio;
        }

        /// <summary>
        /// As with the rim location, a present control without a value gives null rather than
        /// "____".
        /// </summary>
        public string GetModello(string defaultValue = "____")
        {
            var valoreModello = defaultValue;

            var controlloModello = GetControllo("CTRL-MODELLOPENUMATICO");

            if (controlloModello != null)
            {
                valoreModello = controlloModello.GetControlValue<string>();
            }

            return valoreModello;
        }

        /// <summary>
        /// Assembles the size as width, separator and ratio, then structure, then a space and
        /// diameter, a space and load index, and finally the speed index. Example: 205, 55, R, 16,
        /// 91, V gives "205/55R 16 91V".
        /// </summary>
        public string GetMisura(string defaultValue = "__/__ _ __ ___", string larghezzaDefaultValue = "__",
            string rapportoDefaultValue = "__", string strutturaDefaultValue = "_", string diametroDefaultValue = "__",
            string indiceDiCaricoDefaultValue = "__", string indiceDiVelocitaDefaultValue = "__", string separatoreLarghezzaRapportoDefaultValue = "/")
        {
            var valoreMisura = defaultValue;

            var controlloMisura = GetControllo("CTRL-MISURAPENUMATICO");

            if (controlloMisura != null)
            {
                var misuraCompilata = false;

                var larghezza = controlloMisura.GetDictionaryValue<string>("MIS-LARGHEZZA", larghezzaDefaultValue);
                if (larghezza != larghezzaDefaultValue)
                {
                    misuraCompilata = true;
                }
                valoreMisura = larghezza;

                var rapporto = $"{separatoreLarghezzaRapportoDefaultValue}{controlloMisura.GetDictionaryValue<string>("MIS-RAPPORTO", rapportoDefaultValue)}";
                if (rapporto != $"{separatoreLarghezzaRapportoDefaultValue}{rapportoDefaultValue}")
                {
                    misuraCompilata = true;
                }
                valoreMisura += rapporto;

                valoreMisura += controlloMisura.GetDictionaryValue<string>("MIS-STRUTTURA", strutturaDefaultValue);

                var diametro = $" {controlloMisura.GetDictionaryValue<string>("MIS-DIAMETRO", diametroDefaultValue)}";
                if (diametro != $" {diametroDefaultValue}")
                {
                    misuraCompilata = true;
                }
                valoreMisura += diametro;

                var indiceDiCarico = $" {controlloMisura.GetDictionaryValue<string>("MIS-INDICECARICO", indiceDiCaricoDefaultValue)}";
                if (indiceDiCarico != $" {indiceDiCaricoDefaultValue}")
                {
                    misuraCompilata = true;
                }
                valoreMisura += indiceDiCarico;

                var indiceDiVelocita = $"{controlloMisura.GetDictionaryValue<string>("MIS-INDICEVELOCITA", indiceDiVelocitaDefaultValue) ?? ""}";
                if (indiceDiVelocita != $"{indiceDiVelocitaDefaultValue}")
                {
                    misuraCompilata = true;
                }
                valoreMisura += indiceDiVelocita;

                // The whole default pattern is returned when width, ratio, diameter, load index
                // and speed index all equal their defaults; a structure value alone does not count
                // as filled in.
                if (!misuraCompilata)
                {
                    valoreMisura = defaultValue;
                }
            }

            return valoreMisura;
        }

        public CategoriaPneumatico GetCategoria()
        {
            var controlloCategoria = GetControllo("CTRL-CATEGORIAPENUMATICO");
            if (controlloCategoria != null)
            {
                // Returns Unknown when the control is missing.
                return CategoriaPneumaticoLookUp.Parse(controlloCategoria.GetControlValue<string>());
            }
            return CategoriaPneumatico.Unknown;
        }

        public string GetDot()
        {
            var controlloDot = GetControllo("CTRL-DOTPENUMATICO");
            if (controlloDot != null)
            {
                return controlloDot.GetControlValue<string>();
            }
            return string.Empty;
        }

        public ControlloMasterCheckQueryModel GetControllo(string tipo)
        {
            // Returns the first control whose code matches exactly, or null.
            return Controlli.FirstOrDefault(x => x.Codice == tipo);
        }

        /// <summary>
        /// Maps a dropdown value to its label through the first model control's ValoriScelta. A
        /// default(T) value or a missing key leaves defaultValue.
        /// </summary>
        private string GetDropDownValue<T>(string defaultValue, string codiceControllo)
        {
            var valoreControllo = defaultValue;

            var controllo = GetControllo(codiceControllo);

            if (controllo != null)
            {
                var valoreDropDown = controllo.GetControlValue<T>();
                if (!EqualityComparer<T>.Default.Equals(valoreDropDown, default))
                {
                    var controlloModello = controllo.ModelloValore.Controlli.FirstOrDefault();

                    var toValoriScelta = controlloModello?.ValoriScelta;

                    if (toValoriScelta != null && toValoriScelta.ContainsKey(valoreDropDown.ToString()))
                    {
                        valoreControllo = toValoriScelta[valoreDropDown.ToString()];
                    }
                }
            }

            return valoreControllo;
        }
    }
}

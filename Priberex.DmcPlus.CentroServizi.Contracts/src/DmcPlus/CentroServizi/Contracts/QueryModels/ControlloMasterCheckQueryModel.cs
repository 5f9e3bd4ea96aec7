/*
 * Holds one check of a master-check sheet together with its result (Esito), and derives display
 * strings and typed values from that result. Esito.Valore holds either a plain value or a
 * key-value map. GetDictionary reads the map from a string, a JsonElement or a live Dictionary,
 * and AddValueToDictionary writes it back serialized. SetEsito and EnsureEsito create or replace
 * Esito according to the requested result type, so a change of type starts from an empty result.
 * For tyre, brake and lamp checks, ValidaControlloSpeciale rebuilds Esito from the nested
 * sub-checks and records the codes of the counted sub-checks that still lack a usable result.
 */
using Priberex.DmcPlus.Infrastructure.Services;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
    public class ControlloMasterCheckQueryModel
    {
        public const string CodiceControlloProssimaManutenzione = "03";

        public const string CodiceControlloAltro = "04";

        public const string CodiceControlloClimatizzazione = "12";

        /// <summary>
        /// Each new instance gets a fresh random id unless one is assigned afterwards.
        /// </summary>
        public Guid Id { get; set; } = Guid.NewGuid();

        public string Codice { get; set; }

        public TipoControlloMasterCheckQueryModel Tipo { get; set; }

        public EsitoControlloMasterCheckQueryModel Esito { get; set; }

        public string Titolo { get; set; }

        public string Testo { get; set; }

        public ValoreModelloControlloMasterCheckQueryModel ModelloValore { get; set; }

        public ModelloEsitoNegativoControlloCustomMasterCheckQueryModel ModelloEsitoNegativo { get; set; }

        public bool MostraNonVerificabile { get; set; }

        public bool MostraPulsantiSiNo { get; set; }

        public bool Obbligatorio { get; set; }

        public bool ReadOnly { get; set; }

        public string CategoriaControllo { get; set; }

        public string CategoriaLavoro { get; set; }

        public bool PneumaticiDaGestire { get; set; }

        public bool CambioStagionale { get; set; }

        public bool ProblemaPosticipato { get; set; }

        public List<ControlloPneumaticoQueryModel> Pneumatici { get; set; } = new List<ControlloPneumaticoQueryModel>();

        public List<ControlloFrenoQueryModel> Freni { get; set; } = new List<ControlloFrenoQueryModel>();

        public List<ControlloLampadeQueryModel> Lampade { get; set; } = new List<ControlloLampadeQueryModel>();

        /// <summary>
        /// True exactly when a value model is attached; GetValoreEsito and GetUnitaMisura only look
        /// for units in that case.
        /// </summary>
        public bool MostraValore
        {
            get
            {
                return ModelloValore != null;
            }
        }

        /// <summary>
        /// Only the Valida methods assign this, so it stays empty until one of them runs; each run
        /// replaces it with that run's list.
        /// </summary>
        public IEnumerable<string> CodiciControlloObbligatoriNonEffettuati { get; private set; } = Enumerable.Empty<string>();

        /// <summary>
        /// Returns true when no counted sub-check is missing a result. Only tyre, brake and lamp
        /// checks are recomputed, and each of them overwrites Esito.
        /// </summary>
        public bool ValidaControlloSpeciale(bool isLight = false)
        {
            if (Tipo == TipoControlloMasterCheckQueryModel.Pneumatici)
            {
                // Validates every tyre in one pass, with no split into in-use and dismounted
                // tyres; isLight is passed on so that tyres without data are still checked.
                return ValidaControlloPneumatico(false, false, isLight);
            }
            else if (Tipo == TipoControlloMasterCheckQueryModel.Freni)
            {
                return ValidaControlloFreni();
            }
            else if (Tipo == TipoControlloMasterCheckQueryModel.Lampade)
            {
                return ValidaControlloLampade();
            }

            // Any other type returns true without touching Esito or the missing-code list.
            return true;
        }

        /// <summary>
        /// Builds the display text of the result: the choice label when Valore matches a choice
        /// key, otherwise the raw value followed by a unit if one is found. Returns empty when
        /// Esito or Valore is null.
        /// </summary>
        public string GetValoreEsito()
        {
            var valueEsito = string.Empty;

            if (Esito != null && Esito.Valore != null)
            {
                valueEsito = Esito.Valore.ToString();

                if (ModelloValore != null)
                {
                    // Prendo unità di misura del modello valore
                    var unitaMisura = string.Empty;
                    // Only the first SceltaSingola or Range control is consulted for a choice
                    // label.
                    var controlloValoreModelloControlloMasterCheckQueryModel = ModelloValore.Controlli.FirstOrDefault(x => x.Tipo == TipoControlloValoreModelloControlloMasterCheckQueryModel.SceltaSingola || x.Tipo == TipoControlloValoreModelloControlloMasterCheckQueryModel.Range);
                    var defaultUm = true;

                    if (controlloValoreModelloControlloMasterCheckQueryModel != null)
                    {
                        // Example: Valore 2 with ValoriScelta {"2": "Buono"} yields "Buono", with
                        // no unit appended.
                        if (controlloValoreModelloControlloMasterCheckQueryModel.ValoriScelta.Keys.Contains(valueEsito))
                        {
                            defaultUm = false;
                            valueEsito = controlloValoreModelloControlloMasterCheckQueryModel.ValoriScelta[valueEsito];
                        }
                        else
                        {
                            unitaMisura = controlloValoreModelloControlloMasterCheckQueryModel.UnitaMisura;
                        }
                    }

                    // Runs whenever no choice label was used, including after the value missed the
                    // choice keys. The unit set there is therefore replaced by that of the first
                    // non-SceltaSingola control with a non-blank unit, or by empty. Example:
                    // Valore 3.5 with a Range control whose unit is "mm" gives "3.5 mm".
                    if (defaultUm)
                    {
                        unitaMisura = ModelloValore.Controlli.FirstOrDefault(x => x.Tipo != TipoControlloValoreModelloControlloMasterCheckQueryModel.SceltaSingola && !string.IsNullOrWhiteSpace(x.UnitaMisura))?.UnitaMisura ?? string.Empty;
                    }

                    if (!string.IsNullOrWhiteSpace(unitaMisura))
                    {
                        valueEsito = $"{valueEsito} {unitaMisura}";
                    }
                }
            }

            return valueEsito;
        }

        /// <summary>
        /// Returns the unit that belongs to the current result. When Valore is a choice key, the
        /// unit comes from the matching choice control. Otherwise it comes from the first
        /// non-SceltaSingola control with a non-blank unit. Returns empty when there is no Esito,
        /// no Valore or no value model.
        /// </summary>
        public string GetUnitaMisura()
        {
            var um = string.Empty;

            if (Esito != null && Esito.Valore != null && ModelloValore != null)
            {
                var controlloValoreModelloControlloMasterCheckQueryModel = ModelloValore.Controlli.FirstOrDefault(x => x.Tipo == TipoControlloValoreModelloControlloMasterCheckQueryModel.SceltaSingola || x.Tipo == TipoControlloValoreModelloControlloMasterCheckQueryModel.Range);
                var defaultUm = true;

                if (controlloValoreModelloControlloMasterCheckQueryModel != null)
                {
                    // The key lookup uses Valore.ToString(), so a numeric 2 matches the key "2".
                    if (controlloValoreModelloControlloMasterCheckQueryModel.ValoriScelta.Keys.Contains(this.Esito.Valore.ToString()))
                    {
                        defaultUm = false;
                        um = controlloValoreModelloControlloMasterCheckQueryModel.UnitaMisura;
                    }
                }

                if (defaultUm)
                {
                    um = ModelloValore.Controlli.FirstOrDefault(x => x.Tipo != TipoControlloValoreModelloControlloMasterCheckQueryModel.SceltaSingola && !string.IsNullOrWhiteSpace(x.UnitaMisura))?.UnitaMisura ?? string.Empty;
                }
            }

            return um;
        }

        /// <summary>
        /// Replaces the list with a new copy of the sequence; a null argument makes ToList throw.
        /// </summary>
        public void AggiornaPneumatici(IEnumerable<ControlloPneumaticoQueryModel> pneumatici)
        {
            Pneumatici = pneumatici.ToList();
        }

        public void AggiornaFreni(IEnumerable<ControlloFrenoQueryModel> freni)
        {
            Freni = freni.ToList();
        }

        public void AggiornaLampade(IEnumerable<ControlloLampadeQueryModel> lampade)
        {
            Lampade = lampade.ToList();
        }

        /// <summary>
        /// Joins the non-null map values in the dictionary's enumeration order with no separator.
        /// Example: {"a": "12", "b": "R"} gives "12R", and a missing or unparseable map gives
        /// empty.
        /// </summary>
        public string GetDictionaryAsString()
        {
            var valori = string.Empty;

            var dictionaryValori = GetDictionary();
            foreach (var chiave in dictionaryValori.Keys)
            {
                if (dictionaryValori[chiave] != null)
                {
                    valori += dictionaryValori[chiave].ToString();
                }
            }

            return valori;
        }

        /// <summary>
        /// Sets one key of the map held in Esito.Valore and stores the serializer's output back in
        /// Valore. Other keys are kept because the current map is read first.
        /// </summary>
        public void AddValueToDictionary(string key, object value, IJsonSerializerService jsonSerializerService)
        {
            // Ensures Esito exists before the map is read. On a non-Si/No check this forces a
            // Positivo result, which replaces a Negativo or NonEffettuato one.
            EnsureEsito();
            var dictionaryValori = GetDictionary();

            if (!dictionaryValori.ContainsKey(key))
            {
                dictionaryValori.Add(key, null);
            }

            dictionaryValori[key] = value;
            // The serialized form replaces Valore, so a Dictionary that was held directly is no
            // longer the stored object.
            Esito.Valore = jsonSerializerService.Serialize(dictionaryValori);
        }

        /// <summary>
        /// Same result handling as AddValueToDictionary, but the whole Valore is overwritten.
        /// </summary>
        public void SetValue(object value)
        {
            EnsureEsito();
            Esito.Valore = value;
        }

        /// <summary>
        /// Returns default(T) when there is no Esito, when Valore is null or when conversion fails.
        /// </summary>
        public T GetControlValue<T>()
        {
            if (Esito is null)
            {
                return default;
            }

            return ConvertValue<T>(Esito.Valore);
        }

        /// <summary>
        /// Returns defaultValue when the key is missing, its value is null or its text is blank;
        /// otherwise the value is converted through ConvertValue.
        /// </summary>
        public T GetDictionaryValue<T>(string key, T defaultValue = default(T))
        {
            var dictionaryValori = GetDictionary();
            var dictionaryValue = defaultValue;

            // The blank check uses ToString, so a JsonElement holding an empty string also falls
            // back to defaultValue.
            if (dictionaryValori != null && dictionaryValori.ContainsKey(key) && dictionaryValori[key] != null && !string.IsNullOrWhiteSpace(dictionaryValori[key].ToString()))
            {
                dictionaryValue = this.ConvertValue<T>(dictionaryValori[key]);
            }

            return dictionaryValue;
        }

        /// <summary>
        /// Keeps an existing Positivo result and its Valore. Valore is replaced only when a
        /// non-null value is passed.
        /// </summary>
        public void SetEsitoPositivo(object value = null)
        {
            SetEsito(TipoEsitoControlloMasterCheckQueryModel.Positivo);

            if (value != null)
            {
                Esito.Valore = value;
            }
        }

        /// <summary>
        /// Keeps an existing Negativo result, but always replaces its EsitoNegativo detail with the
        /// argument, even when that argument is null.
        /// </summary>
        public void SetEsitoNegativo(EsitoNegativoControlloMasterCheckQueryModel esitonegativo, object value = null)
        {
            SetEsito(TipoEsitoControlloMasterCheckQueryModel.Negativo);
            Esito.EsitoNegativo = esitonegativo;

            if (value != null)
            {
                Esito.Valore = value;
            }
        }

        /// <summary>
        /// Switching from another type discards Esito, including its Valore.
        /// </summary>
        public void SetEsitoNonEffettuato()
        {
            SetEsito(TipoEsitoControlloMasterCheckQueryModel.NonEffettuato);
        }

        /// <summary>
        /// Unknown always produces a brand-new result, even when Esito is already Unknown.
        /// </summary>
        public void SetEsitoSconosciuto()
        {
            SetEsito(TipoEsitoControlloMasterCheckQueryModel.Unknown);
        }

        /// <summary>
        /// Converts a stored value to T; any exception is caught and default(T) is returned. Map
        /// values parsed from JSON arrive as JsonElement, so they go through their text form.
        /// </summary>
        private T ConvertValue<T>(object value)
        {
            var convertedValue = default(T);
            try
            {
                if (value != null)
                {
                    // Guid and Guid? are parsed from text, because Convert.ChangeType cannot turn
                    // a string into a Guid. An unparseable string ends in default.
                    if (typeof(T) == typeof(Guid) || typeof(T) == typeof(Guid?))
                    {
                        if (typeof(T) == typeof(Guid))
                        {
                            convertedValue = (T)Convert.ChangeType(Guid.Parse(value.ToString()), typeof(T));
                        }
                        else
                        {
                            var nullGuid = Guid.Parse(value.ToString());
                            var underlyingType = Nullable.GetUnderlyingType(typeof(T));
                            // Converts to the underlying Guid; the cast back to T wraps it as
                            // Guid?.
                            convertedValue = (T)Convert.ChangeType(nullGuid, underlyingType);
                        }
                    }
                    else
                    {
                        var tipoElemento = typeof(T);
                        // For a generic T the first type argument is used, so decimal? and int?
                        // convert as decimal and int.
                        if (tipoElemento.GetGenericArguments() != null && tipoElemento.GetGenericArguments().Count() > 0)
                        {
                            tipoElemento = tipoElemento.GetGenericArguments()[0];
                        }

                        if (value is JsonElement)
                        {
                            // Parses decimals with "." as the separator, so the JSON text "12.5"
                            // gives 12.5 whatever the current culture is.
                            if (typeof(T) == typeof(decimal) || typeof(T) == typeof(decimal?))
                            {
                                var info = new NumberFormatInfo
                                {
                                    NumberDecimalDigits = 1,
                                    NumberDecimalSeparator = "."
                                };
                                convertedValue = (T)Convert.ChangeType(value.ToString(), tipoElemento, info);
                            }
                            else
                            {
                                convertedValue = (T)Convert.ChangeType(value.ToString(), tipoElemento);
                            }
                        }
                        else
                        {
                            // Non-JSON values are converted directly under the current culture.
                            convertedValue = (T)Convert.ChangeType(value, tipoElemento);
                        }
                    }
                }
                else
                {
                    convertedValue = default(T);
                }
            }
            catch (Exception ex)
            {
                var messaggioErrore = ex.Message;
            }

            // Holds default(T) when value was null or when any conversion step threw.
            return convertedValue;
        }

        /// <summary>
        /// Reads Esito.Valore as a string-to-object map. Text and JsonElement values are parsed
        /// with System.Text.Json, so the entries come back as JsonElement. A stored Dictionary is
        /// returned as is. Anything else gives a new empty map.
        /// </summary>
        private Dictionary<string, object> GetDictionary()
        {
            Dictionary<string, object> dictionary = null;

            if (Esito != null && Esito.Valore != null && (Esito.Valore is string || Esito.Valore is JsonElement))
            {
                dictionary = JsonSerializer.Deserialize<Dictionary<string, object>>(Esito.Valore.ToString());
            }
            else if (Esito != null && Esito.Valore != null && Esito.Valore is Dictionary<string, object>)
            {
                // Same instance: changes made by callers update Valore directly.
                dictionary = Esito.Valore as Dictionary<string, object>;
            }

            if (dictionary == null)
            {
                // Detached from Esito; changes are lost unless they are written back, as
                // AddValueToDictionary does.
                dictionary = new Dictionary<string, object>();
            }

            return dictionary;
        }

        /// <summary>
        /// Keeps Esito only when it already has the requested type and that type is not Unknown;
        /// otherwise it creates a new result with an empty EsitoNegativo.
        /// </summary>
        private void SetEsito(TipoEsitoControlloMasterCheckQueryModel tipoEsito)
        {
            if (Esito != null)
            {
                if (tipoEsito is TipoEsitoControlloMasterCheckQueryModel.Unknown || Esito.TipoEsito != tipoEsito)
                {
                    Esito = null;
                }
            }

            if (Esito is null)
            {
                Esito = new EsitoControlloMasterCheckQueryModel();
                Esito.TipoEsito = tipoEsito;
                // An empty negative detail is always present on a fresh result, so callers can
                // read it without a null check.
                Esito.EsitoNegativo = new EsitoNegativoControlloMasterCheckQueryModel();
            }
        }


        /// <summary>
        /// A Si/No check with no Esito becomes Unknown and an existing Si/No result is kept; on
        /// other checks SetEsitoPositivo runs.
        /// </summary>
        private void EnsureEsito()
        {
            if (MostraPulsantiSiNo)
            {
                if (Esito is null)
                {
                    SetEsitoSconosciuto();
                }
            }
            else
            {
                // On a non-Si/No check this turns any non-Positivo result into a fresh Positivo
                // one.
                SetEsitoPositivo();
            }
        }

        /// <summary>
        /// Counts the mandatory sub-checks of the selected tyres, replaces Esito with a new result
        /// and stores the codes that have no Negativo, Positivo or NonEffettuato result.
        /// validazioneSeparata limits the run to in-use or to dismounted tyres, as chosen by inUso.
        /// </summary>
        public bool ValidaControlloPneumatico(bool validazioneSeparata = false, bool inUso = false, bool isLight = false)
        {
            EsitoControlloMasterCheckQueryModel esitoControlloMasterCheckQueryModel = new EsitoControlloMasterCheckQueryModel();
            List<string> codiciControlliObbligatoriNonEffettuati = new List<string>();
            int positivi = 0, negativi = 0, totaleObbligatori = 0;

            IEnumerable<ControlloPneumaticoQueryModel> pneumaticoDaControllare = Pneumatici;

            if (validazioneSeparata)
            {
                if (inUso)
                {
                    pneumaticoDaControllare = Pneumatici.Where(x => x.TipoPneumatico == TipoPneumatico.InUso);
                }
                else
                {
                    pneumaticoDaControllare = Pneumatici.Where(x => x.TipoPneumatico == TipoPneumatico.Smontato);
                }
            }

            foreach (ControlloPneumaticoQueryModel pneumatico in pneumaticoDaControllare)
            {
                // Tyres with no recorded result are skipped unless isLight is set.
                if (pneumatico.HaDati() || isLight)
                {
                    foreach (ControlloMasterCheckQueryModel controllo in pneumatico.Controlli)
                    {
                        if (controllo.Obbligatorio)
                        {
                            // On dismounted tyres only the category, brand, size, model and
                            // destination checks count; other mandatory checks are skipped.
                            if (pneumatico.TipoPneumatico == TipoPneumatico.Smontato &&
                                !(controllo.Codice == "CTRL-CATEGORIAPENUMATICO" ||
                                controllo.Codice == "CTRL-MARCAPENUMATICO" ||
                                controllo.Codice == "CTRL-MISURAPENUMATICO" ||
                                controllo.Codice == "CTRL-MODELLOPENUMATICO" ||
                                controllo.Codice == "CTRL-DESTINAZIONEPENUMATICO"))
                            {
                                continue;
                            }

                            totaleObbligatori++;

                            if (controllo.Esito != null)
                            {
                                if (controllo.Esito.TipoEsito is TipoEsitoControlloMasterCheckQueryModel.Negativo)
                                {
                                    negativi++;
                                }
                                else if (controllo.Esito.TipoEsito is TipoEsitoControlloMasterCheckQueryModel.Positivo || controllo.Esito.TipoEsito == TipoEsitoControlloMasterCheckQueryModel.NonEffettuato)
                                {
                                    // NonEffettuato counts toward the positive total.
                                    positivi++;
                                }
                                else
                                {
                                    // Any other type, such as Unknown, counts as missing.
                                    codiciControlliObbligatoriNonEffettuati.Add(controllo.Codice);
                                }
                            }
                            else
                            {
                                codiciControlliObbligatoriNonEffettuati.Add(controllo.Codice);
                            }
                        }
                    }
                }
            }

            // Example: 3 mandatory checks with 2 Positivo and 1 Unknown leave TipoEsito at the
            // default of a new result and return false. With 1 Negativo instead of the Unknown,
            // the result is Negativo and the method returns true.
            if (negativi > 0 || positivi > 0)
            {
                if (positivi == totaleObbligatori)
                {
                    esitoControlloMasterCheckQueryModel.TipoEsito = TipoEsitoControlloMasterCheckQueryModel.Positivo;
                }
                else if (negativi > 0)
                {
                    esitoControlloMasterCheckQueryModel.TipoEsito = TipoEsitoControlloMasterCheckQueryModel.Negativo;
                }
            }

            // Replaces any previous Esito, and with it any Valore that was stored there.
            Esito = esitoControlloMasterCheckQueryModel;
            CodiciControlloObbligatoriNonEffettuati = codiciControlliObbligatoriNonEffettuati;

            return !codiciControlliObbligatoriNonEffettuati.Any();
        }

        /// <summary>
        /// For each brake that is neither in replacement nor marked as a drum brake, counts the
        /// disc and pad sub-checks whatever their Obbligatorio flag. The outcome is then aggregated
        /// as for tyres.
        /// </summary>
        private bool ValidaControlloFreni()
        {
            EsitoControlloMasterCheckQueryModel esitoControlloMasterCheckQueryModel = new EsitoControlloMasterCheckQueryModel();
            List<string> codiciControlliObbligatoriNonEffettuati = new List<string>();
            int positivi = 0, negativi = 0, totale = 0;

            foreach (ControlloFrenoQueryModel freno in Freni)
            {
                var inSostituzione = false;
                var controlloInSostituzione = freno.GetControllo("CTRL-FRENOINSOSTITUZIONE");
                if (controlloInSostituzione != null)
                {
                    // A missing Esito or an unconvertible value reads as false, so the brake is
                    // still checked.
                    inSostituzione = controlloInSostituzione.GetControlValue<bool>();
                }

                var controlloTamburo = freno.GetControllo("CTRL-FRENOATAMBURO");

                // A missing drum control counts as not a drum brake.
                if (!inSostituzione && (controlloTamburo == null || !controlloTamburo.GetControlValue<bool>()))
                {
                    var controlloFrenoDisco = freno.GetControllo("CTRL-FRENODISCO");
                    var controlloFrenoPastiglia = freno.GetControllo("CTRL-FRENOPASTIGLIA");

                    if (controlloFrenoDisco != null || controlloFrenoPastiglia != null)
                    {
                        if (controlloFrenoDisco != null)
                        {
                            totale++;

                            if (controlloFrenoDisco.Esito != null)
                            {
                                if (controlloFrenoDisco.Esito.TipoEsito is TipoEsitoControlloMasterCheckQueryModel.Negativo)
                                {
                                    negativi++;
                                }
                                else if (controlloFrenoDisco.Esito.TipoEsito is TipoEsitoControlloMasterCheckQueryModel.Positivo || controlloFrenoDisco.Esito.TipoEsito == TipoEsitoControlloMasterCheckQueryModel.NonEffettuato)
                                {
                                    positivi++;
                                }
                                else
                                {
                                    codiciControlliObbligatoriNonEffettuati.Add(controlloFrenoDisco.Codice);
                                }
                            }
                            else
                            {
                                codiciControlliObbligatoriNonEffettuati.Add(controlloFrenoDisco.Codice);
                            }
                        }

                        if (controlloFrenoPastiglia != null)
                        {
                            totale++;

                            if (controlloFrenoPastiglia.Esito != null)
                            {
                                if (controlloFrenoPastiglia.Esito.TipoEsito is TipoEsitoControlloMasterCheckQueryModel.Negativo)
                                {
                                    negativi++;
                                }
                                else  if (controlloFrenoPastiglia.Esito.TipoEsito is TipoEsitoControlloMasterCheckQueryModel.Positivo || controlloFrenoPastiglia.Esito.TipoEsito == TipoEsitoControlloMasterCheckQueryModel.NonEffettuato)
                                {
                                    positivi++;
                                }
                                else
                                {
                                    codiciControlliObbligatoriNonEffettuati.Add(controlloFrenoPastiglia.Codice);
                                }
                            }
                            else
                            {
                                codiciControlliObbligatoriNonEffettuati.Add(controlloFrenoPastiglia.Codice);
                            }
                        }
                    }
                }
            }

            if (negativi > 0 || positivi > 0)
            {
                if (positivi == totale)
                {
                    esitoControlloMasterCheckQueryModel.TipoEsito = TipoEsitoControlloMasterCheckQueryModel.Positivo;
                }
                else if (negativi > 0)
                {
                    esitoControlloMasterCheckQueryModel.TipoEsito = TipoEsitoControlloMasterCheckQueryModel.Negativo;
                }
            }

            Esito = esitoControlloMasterCheckQueryModel;
            CodiciControlloObbligatoriNonEffettuati = codiciControlliObbligatoriNonEffettuati;

            return !codiciControlliObbligatoriNonEffettuati.Any();
        }

        /// <summary>
        /// Counts every sub-check of every lamp, whatever its Obbligatorio flag, and aggregates it
        /// the same way as tyres and brakes.
        /// </summary>
        private bool ValidaControlloLampade()
        {
            EsitoControlloMasterCheckQueryModel esitoControlloMasterCheckQueryModel = new EsitoControlloMasterCheckQueryModel();
            List<string> codiciControlliObbligatoriNonEffettuati = new List<string>();
            int positivi = 0, negativi = 0, totale = 0;

            foreach (ControlloLampadeQueryModel lampada in Lampade)
            {
                foreach (ControlloMasterCheckQueryModel controllo in lampada.Controlli)
                {
                    totale++;

                    if (controllo.Esito != null)
                    {
                        if (controllo.Esito.TipoEsito == TipoEsitoControlloMasterCheckQueryModel.Negativo)
                        {
                            negativi++;
                        }
                        else if (controllo.Esito.TipoEsito == TipoEsitoControlloMasterCheckQueryModel.Positivo || controllo.Esito.TipoEsito == TipoEsitoControlloMasterCheckQueryModel.NonEffettuato)
                        {
                            positivi++;
                        }
                        else
                        {
                            codiciControlliObbligatoriNonEffettuati.Add(controllo.Codice);
                        }
                    }
                    else
                    {
                        codiciControlliObbligatoriNonEffettuati.Add(controllo.Codice);
                    }
                }
            }

            // With no lamps, or no usable results, TipoEsito keeps the default of a new result.
            if (negativi > 0 || positivi > 0)
            {
                if (positivi == totale)
                {
                    esitoControlloMasterCheckQueryModel.TipoEsito = TipoEsitoControlloMasterCheckQueryModel.Positivo;
                }
                else if (negativi > 0)
                {
                    esitoControlloMasterCheckQueryModel.TipoEsito = TipoEsitoControlloMasterCheckQueryModel.Negativo;
                }
            }

            Esito = esitoControlloMasterCheckQueryModel;
            CodiciControlloObbligatoriNonEffettuati = codiciControlliObbligatoriNonEffettuati;

            return !codiciControlliObbligatoriNonEffettuati.Any();
        }
    }
}

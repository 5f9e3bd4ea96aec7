/*
 * Models where a removed tyre ends up as a closed set of four coded values: Smaltimento "S",
 * Deposito "D", Cliente "C" and DaDefinire "-". Each value is built fresh by its static getter.
 * The static constructor collects them by reflection into a dictionary keyed by code. That
 * dictionary backs the list of all values and the deposit and non-deposit subsets. ParseCodice
 * maps free-text codes back to a value, ToString localizes the description, and
 * FilterComparisonProperties narrows comparison to Codice.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects
{
    public sealed class DestinazionePneumaticoSmontato : ValueObject<DestinazionePneumaticoSmontato>
    {
        /// <summary>
        /// Reflection picks only public static properties whose type is this class, so the
        /// IEnumerable lists below are skipped. Each getter call yields a new instance, and TryAdd
        /// keeps the first value if two ever shared a code.
        /// </summary>
        static DestinazionePneumaticoSmontato()
        {
            valoriPossibili = new ConcurrentDictionary<string, DestinazionePneumaticoSmontato>();
            if (valoriPossibili.IsEmpty)
                foreach (var pi in typeof(DestinazionePneumaticoSmontato).GetProperties(BindingFlags.Public | BindingFlags.Static)
                             .Where(p => p.PropertyType == typeof(DestinazionePneumaticoSmontato)))
                {
                    var destinazione = pi.GetValue(null) as DestinazionePneumaticoSmontato;
                    valoriPossibili.TryAdd(destinazione.Codice, destinazione);
                }
        }

        public static DestinazionePneumaticoSmontato Smaltimento { get => new("S", "Smaltimento"); }

        public static DestinazionePneumaticoSmontato Deposito { get => new("D", "Deposito"); }

        public static DestinazionePneumaticoSmontato Cliente { get => new("C", "Cliente"); }

        public static DestinazionePneumaticoSmontato DaDefinire { get => new("-", "Da definire"); }

        private static readonly ConcurrentDictionary<string, DestinazionePneumaticoSmontato> valoriPossibili;
        /// <summary>
        /// Enumeration order of a ConcurrentDictionary is not defined, so callers must not rely on
        /// the order of this list or of the subsets below.
        /// </summary>
        public static IEnumerable<DestinazionePneumaticoSmontato> ValoriPossibili { get => valoriPossibili.Values; }
        /// <summary>
        /// Cliente "C" is in both subsets while DaDefinire "-" is in neither; for example,
        /// ValoriPossibiliDeposito yields Deposito and Cliente.
        /// </summary>
        public static IEnumerable<DestinazionePneumaticoSmontato> ValoriPossibiliDeposito
            => valoriPossibili.Where(x => x.Key is "D" or "C").Select(x => x.Value);
        
        public static IEnumerable<DestinazionePneumaticoSmontato> ValoriPossibiliNonDeposito
            => valoriPossibili.Where(x => x.Key is "S" or "C").Select(x => x.Value);

        /// <summary>
        /// Produces empty code and description; Codice and Descrizione have JsonInclude private
        /// setters, so deserialization can fill them afterwards.
        /// </summary>
        [Obsolete]
        public DestinazionePneumaticoSmontato()
            : this(string.Empty, string.Empty)
        {
        }
        [JsonInclude]
        public string Codice { get; private set; }
        [JsonInclude]
        public string Descrizione { get; private set; }

        private DestinazionePneumaticoSmontato(string codice, string descrizione)
        {
            Codice = codice;
            Descrizione = descrizione;
        }

        public override string ToString()
        {
            var key = Descrizione;
            // ResourceManager.GetString returns null for a missing key, so the description itself
            // is the fallback; for example, "Da definire" is returned when no resource has that
            // key.
            return Priberex.DmcPlus.CentroServizi.Domain.Resources.DestinazionePneumaticoSmontato.ResourceManager.GetString(key) ?? key;
        }


        /// <summary>
        /// Matching ignores case, so "d" gives Deposito. Null, blank, "-" and any unknown code such
        /// as "X" all give DaDefinire, and each result is a new instance.
        /// </summary>
        public static DestinazionePneumaticoSmontato ParseCodice(string? codice)
        {
            if (string.IsNullOrWhiteSpace(codice)) return DaDefinire;
            if (codice.Equals(Smaltimento.Codice, StringComparison.InvariantCultureIgnoreCase)) return Smaltimento;
            if (codice.Equals(Deposito.Codice, StringComparison.InvariantCultureIgnoreCase)) return Deposito;
            return codice.Equals(Cliente.Codice, StringComparison.InvariantCultureIgnoreCase)
                ? Cliente : DaDefinire;
        }
        
        /// <summary>
        /// The returned filter keeps only Codice among the properties offered to the base class's
        /// comparison.
        /// </summary>
        protected override Func<PropertyInfo, bool> FilterComparisonProperties() =>
            pi => pi.Name == nameof(Codice);
    }
}

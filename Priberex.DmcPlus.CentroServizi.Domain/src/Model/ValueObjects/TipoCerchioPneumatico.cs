/*
 * Defines a closed set of three value objects, each with a code and a description, and looks one
 * up from its code. When the type is initialised, reflection collects every public static property
 * whose type is this class into a deferred sequence. ParseFromCodice scans that sequence
 * case-insensitively, and ParseFromNullable puts an empty-input path in front of it. ToString
 * localises through the resource entry named after Descrizione.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects
{
    public class TipoCerchioPneumatico : ValueObject<TipoCerchioPneumatico>
    {
        /// <summary>
        /// Starts empty so that the static constructor's Any() check finds nothing and fills the
        /// field exactly once.
        /// </summary>
        private static readonly IEnumerable<TipoCerchioPneumatico> valoriPossibili =
            Enumerable.Empty<TipoCerchioPneumatico>();

        static TipoCerchioPneumatico()
        {
            if (!valoriPossibili.Any())
            {
                // Only the PropertyInfo list is materialised by ToList, because Select stays
                // deferred. The getters therefore run again on each enumeration and yield fresh
                // instances every time. The matching properties are Nessuno, Ferro and Lega.
                valoriPossibili = typeof(TipoCerchioPneumatico).GetProperties(BindingFlags.Public | BindingFlags.Static)
                    .Where(p => p.PropertyType == typeof(TipoCerchioPneumatico))
                    .ToList()
                    .Select(p => p.GetValue(null) as TipoCerchioPneumatico);
            }
        }

        public static IEnumerable<TipoCerchioPneumatico> ValoriPossibili
        {
            get
            {
                return valoriPossibili;
            }
        }

        /// <summary>Nessuno.</summary>
        public static TipoCerchioPneumatico Nessuno => new("N", "Nessuno");

        /// <summary>Ferro.</summary>
        public static TipoCerchioPneumatico Ferro => new("F", "Ferro");

        /// <summary>Lega.</summary>
        public static TipoCerchioPneumatico Lega => new("L", "Lega");

        /// <summary>
        /// Codice.
        /// </summary>
        [JsonInclude]
        public string Codice { get; private set; }

        /// <summary>
        /// Descrizione
        /// </summary>
        [JsonInclude]
        public string Descrizione { get; private set; }

        [Obsolete]
        public TipoCerchioPneumatico() : this(string.Empty, string.Empty)
        {
        }

        private TipoCerchioPneumatico(string codice, string descrizione)
        {
            Codice = codice;
            Descrizione = descrizione;
        }

        public override string ToString()
        {
            // Returns null when the resource set has no entry named after Descrizione, since there
            // is no fallback here.
            return Resources.TipoCerchioPneumatico.ResourceManager.GetString(Descrizione);
        }

        public static TipoCerchioPneumatico ParseFromCodice(string codice)
        {
            // The comparison is case-insensitive, so "l" returns Lega. Unknown codes, including "
            // F" with a leading space, throw NotSupportedException, and a null codice throws
            // NullReferenceException from the Equals call.
            return valoriPossibili.FirstOrDefault(x => codice.Equals(x.Codice, StringComparison.InvariantCultureIgnoreCase)) ?? throw new NotSupportedException();
        }

        public static Maybe<TipoCerchioPneumatico> ParseFromNullable(string? codice)
        {
            // Null, empty or whitespace-only input yields Nothing instead of reaching
            // ParseFromCodice, which would throw.
            if (string.IsNullOrWhiteSpace(codice))
            {
                return new Nothing<TipoCerchioPneumatico>();
            }
            return ParseFromCodice(codice).ToMaybe();
        }
    }
}

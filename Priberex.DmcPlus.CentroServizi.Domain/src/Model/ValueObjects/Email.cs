using System;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects
{
    /// <summary>
    /// Rappresenta un indirizzo email.
    /// </summary>
    public sealed class Email : ValueObject<Email>
    {
        private static readonly Regex validationRegex = new(
            @"^([\w-]+(?:\.[\w-]+)*)@((?:[\w-]+\.)*\w[\w-]{0,66})\.([a-z]{2,66}(?:\.[a-z]{2,20})?)$",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);

        [JsonInclude]
        public string IndirizzoEmail { get; private set; }

        [Obsolete]
        public Email(string indirizzoEmail)
        {
            // The address is always stored in lower case, so addresses differing only in case
            // compare equal.
            IndirizzoEmail = indirizzoEmail.ToLowerInvariant();
        }

        /// <summary>
        /// Restituisce Maybe.Nothing se l'indirizzo email non è valido.
        /// </summary>
        public static Maybe<Email> Parse(string email)
        {
            // The regex ignores case, so mixed-case input passes and is then lower-cased by the
            // constructor.
            if (string.IsNullOrWhiteSpace(email) || !validationRegex.IsMatch(email))
                return new Nothing<Email>();
            return new Email(email).ToMaybe();
        }

        /// <summary>
        /// Da usare con prudenza, preferire sempre Parse.
        /// </summary>
        public static Email From(string email)
        {
            // No validation here; any string, including an invalid address, becomes an Email.
            return new Email(email);
        }
    }
}

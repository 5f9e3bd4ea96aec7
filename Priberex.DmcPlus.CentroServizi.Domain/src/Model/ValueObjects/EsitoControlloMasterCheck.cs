/*
 * Describes the result of a generic check: an outcome type plus an optional measured value,
 * negative details and unit of measure. The three optional parts default to Nothing and the type
 * defaults to NonImpostato. Positivo and NonEffettuato set the value and unit through object
 * initializers on the private setters. Every Negativo overload goes through a private constructor
 * that fixes the type to Negativo and always wraps the negative details, and NonImpostato carries
 * at most a unit.
 */
using System;
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects
{
    public class EsitoControlloMasterCheck : ValueObject<EsitoControlloMasterCheck>
    {
        [JsonInclude] public TipoEsitoControlloMasterCheck Tipo { get; private set; } =
            TipoEsitoControlloMasterCheck.NonImpostato;

        [JsonInclude] public Maybe<EsitoValoreControlloMasterCheck> EsitoValore { get; private set; } =
            new Nothing<EsitoValoreControlloMasterCheck>();

        [JsonInclude] public Maybe<EsitoNegativoControlloMasterCheck> EsitoNegativo { get; private set; } =
            new Nothing<EsitoNegativoControlloMasterCheck>();

        [JsonInclude] public Maybe<UnitaMisuraControlloMasterCheck> UnitaMisura { get; private set; } = new Nothing<UnitaMisuraControlloMasterCheck>();

        /// <summary>
        /// Marked as the constructor System.Text.Json uses: it receives tipo from JSON, and the
        /// other JsonInclude properties are then filled through their private setters, keeping
        /// Nothing when absent from the payload.
        /// </summary>
        [JsonConstructor]
        [Obsolete]
        public EsitoControlloMasterCheck(TipoEsitoControlloMasterCheck tipo)
        {
            Tipo = tipo;
        }

        public EsitoControlloMasterCheck(TipoEsitoControlloMasterCheck tipo, Maybe<UnitaMisuraControlloMasterCheck> unitaMisura)
        {
            Tipo = tipo;
            UnitaMisura = unitaMisura;
        }

        /// <summary>
        /// Builds a positive result carrying a value; the public Positivo overloads reach the same
        /// state through the tipo constructor plus an initializer instead.
        /// </summary>
        private EsitoControlloMasterCheck(EsitoValoreControlloMasterCheck esitoValore)
        {
            Tipo = TipoEsitoControlloMasterCheck.Positivo;
            EsitoValore = esitoValore.ToMaybe();
        }

        private EsitoControlloMasterCheck(EsitoNegativoControlloMasterCheck esitoNegativo)
        {
            Tipo = TipoEsitoControlloMasterCheck.Negativo;
            EsitoNegativo = esitoNegativo.ToMaybe();
        }

        private EsitoControlloMasterCheck(EsitoNegativoControlloMasterCheck esitoNegativo,
            EsitoValoreControlloMasterCheck esitoValore)
        {
            Tipo = TipoEsitoControlloMasterCheck.Negativo;
            EsitoNegativo = esitoNegativo.ToMaybe();
            EsitoValore = esitoValore.ToMaybe();
        }

        /// <summary>
        /// Sets negative details, value and unit together; it is the constructor behind the
        /// three-argument Negativo overload.
        /// </summary>
        private EsitoControlloMasterCheck(EsitoNegativoControlloMasterCheck esitoNegativo,
            EsitoValoreControlloMasterCheck esitoValore, Maybe<UnitaMisuraControlloMasterCheck> unitaMisura)
        {
            Tipo = TipoEsitoControlloMasterCheck.Negativo;
            EsitoNegativo = esitoNegativo.ToMaybe();
            EsitoValore = esitoValore.ToMaybe();
            UnitaMisura = unitaMisura;
        }

        private EsitoControlloMasterCheck(EsitoNegativoControlloMasterCheck esitoNegativo, Maybe<UnitaMisuraControlloMasterCheck> unitaMisura)
        {
            Tipo = TipoEsitoControlloMasterCheck.Negativo;
            EsitoNegativo = esitoNegativo.ToMaybe();
            UnitaMisura = unitaMisura;
        }

        public static EsitoControlloMasterCheck Positivo() 
            => new EsitoControlloMasterCheck(TipoEsitoControlloMasterCheck.Positivo);
        public static EsitoControlloMasterCheck Positivo(Maybe<UnitaMisuraControlloMasterCheck> unitaMisura)
            => new EsitoControlloMasterCheck(TipoEsitoControlloMasterCheck.Positivo, unitaMisura);

        /// <summary>
        /// The initializer runs after the constructor, so EsitoValore replaces its Nothing default,
        /// while UnitaMisura stays Nothing in this overload.
        /// </summary>
        public static EsitoControlloMasterCheck Positivo(EsitoValoreControlloMasterCheck esitoValore) 
            => new EsitoControlloMasterCheck(TipoEsitoControlloMasterCheck.Positivo) { EsitoValore = esitoValore.ToMaybe() };
        public static EsitoControlloMasterCheck Positivo(EsitoValoreControlloMasterCheck esitoValore, Maybe<UnitaMisuraControlloMasterCheck> unitaMisura) 
            => new EsitoControlloMasterCheck(TipoEsitoControlloMasterCheck.Positivo) { EsitoValore = esitoValore.ToMaybe(), UnitaMisura = unitaMisura };

        /// <summary>
        /// The Negativo overloads differ only in which of value and unit they also set; in all
        /// three, Tipo is Negativo and EsitoNegativo is set.
        /// </summary>
        public static EsitoControlloMasterCheck Negativo(EsitoNegativoControlloMasterCheck esitoNegativo)
            => new EsitoControlloMasterCheck(esitoNegativo);
        
        public static EsitoControlloMasterCheck Negativo(EsitoNegativoControlloMasterCheck esitoNegativo, Maybe<UnitaMisuraControlloMasterCheck> unitaMisura)
            => new EsitoControlloMasterCheck(esitoNegativo, unitaMisura);

        public static EsitoControlloMasterCheck Negativo(EsitoNegativoControlloMasterCheck esitoNegativo,
            EsitoValoreControlloMasterCheck esitoValore, Maybe<UnitaMisuraControlloMasterCheck> unitaMisura)
            => new EsitoControlloMasterCheck(esitoNegativo, esitoValore, unitaMisura);

        public static EsitoControlloMasterCheck NonEffettuato() 
            => new EsitoControlloMasterCheck(TipoEsitoControlloMasterCheck.NonEffettuato);

        public static EsitoControlloMasterCheck NonEffettuato(Maybe<UnitaMisuraControlloMasterCheck> unitaMisura) 
            => new EsitoControlloMasterCheck(TipoEsitoControlloMasterCheck.NonEffettuato, unitaMisura);

        /// <summary>
        /// A check not performed can still record a value, and optionally a unit, alongside the
        /// NonEffettuato type; EsitoNegativo stays Nothing.
        /// </summary>
        public static EsitoControlloMasterCheck NonEffettuato(EsitoValoreControlloMasterCheck esitoValore) 
            => new EsitoControlloMasterCheck(TipoEsitoControlloMasterCheck.NonEffettuato) { EsitoValore = esitoValore.ToMaybe() };

        public static EsitoControlloMasterCheck NonEffettuato(EsitoValoreControlloMasterCheck esitoValore, Maybe<UnitaMisuraControlloMasterCheck> unitaMisura) 
            => new EsitoControlloMasterCheck(TipoEsitoControlloMasterCheck.NonEffettuato) { EsitoValore = esitoValore.ToMaybe(), UnitaMisura = unitaMisura };

        /// <summary>
        /// Matches the defaults in state, with Tipo NonImpostato and all optional parts Nothing.
        /// </summary>
        public static EsitoControlloMasterCheck NonImpostato() 
            => new EsitoControlloMasterCheck(TipoEsitoControlloMasterCheck.NonImpostato);
        
        public static EsitoControlloMasterCheck NonImpostato(Maybe<UnitaMisuraControlloMasterCheck> unitaMisura) 
            => new EsitoControlloMasterCheck(TipoEsitoControlloMasterCheck.NonImpostato, unitaMisura);
    }
}

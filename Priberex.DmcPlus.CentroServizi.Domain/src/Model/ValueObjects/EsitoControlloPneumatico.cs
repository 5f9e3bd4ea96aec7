/*
 * Records a tyre check outcome. The constructors are private, so results come from the factories,
 * and only Negativo fills EsitoNegativo while fixing the type to Negativo.
 */
using System;
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects
{
    public class EsitoControlloPneumatico : ValueObject<EsitoControlloPneumatico>
    {
        [JsonInclude]
        public TipoEsitoControlloMasterCheck Tipo { get; private set; }

        [JsonInclude]
        public Maybe<EsitoNegativoControlloMasterCheck> EsitoNegativo { get; private set; } =
            new Nothing<EsitoNegativoControlloMasterCheck>();

        private EsitoControlloPneumatico(TipoEsitoControlloMasterCheck tipo)
        {
            Tipo = tipo;
        }
        
        private EsitoControlloPneumatico(EsitoNegativoControlloMasterCheck esitoNegativo)
        {
            Tipo = TipoEsitoControlloMasterCheck.Negativo;
            EsitoNegativo = esitoNegativo.ToMaybe();
        }

        /// <summary>
        /// Leaves Tipo at its default and EsitoNegativo as Nothing; the JsonInclude private setters
        /// let deserialization fill both.
        /// </summary>
        [Obsolete]
        public EsitoControlloPneumatico() { }

        public static EsitoControlloPneumatico Positivo() 
            => new(TipoEsitoControlloMasterCheck.Positivo);
        
        public static EsitoControlloPneumatico Negativo(EsitoNegativoControlloMasterCheck esitoNegativo) 
            => new(esitoNegativo);

        public static EsitoControlloPneumatico NonImpostato() 
            => new(TipoEsitoControlloMasterCheck.NonImpostato);
    }
}

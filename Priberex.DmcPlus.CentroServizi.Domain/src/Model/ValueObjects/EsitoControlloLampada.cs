/*
 * Records the outcome of a lamp check identified by Codice, with negative details only on the
 * Negativo path. The private constructors keep the state consistent: the one taking a Maybe of
 * details always sets TipoEsito to Negativo, while the other leaves EsitoNegativo as Nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects
{
    public class EsitoControlloLampada : ValueObject<EsitoControlloLampada>
    {
        [JsonInclude] public TipoEsitoControlloMasterCheck TipoEsito { get; private set; }

        [JsonInclude] public string Codice { get; private set; }

        [JsonInclude]
        public Maybe<EsitoNegativoControlloLampada> EsitoNegativo { get; private set; } = new Nothing<EsitoNegativoControlloLampada>();
        
        private EsitoControlloLampada(string codice, TipoEsitoControlloMasterCheck tipoEsito)
        {
            Codice = codice;
            TipoEsito = tipoEsito;
        }

        private EsitoControlloLampada(string codice, Maybe<EsitoNegativoControlloLampada> esitoNegativo)
        {
            TipoEsito = TipoEsitoControlloMasterCheck.Negativo;
            EsitoNegativo = esitoNegativo;
            Codice = codice;
        }

        /// <summary>
        /// Leaves Codice null and TipoEsito at its default; the JsonInclude private setters let
        /// deserialization fill them.
        /// </summary>
        [Obsolete]
        public EsitoControlloLampada() { }

        public static EsitoControlloLampada Positivo(string codice) 
            => new(codice, TipoEsitoControlloMasterCheck.Positivo);
        
        /// <summary>
        /// A null photo list becomes an empty list before the details are built, and each reason
        /// string becomes a MotivazioneEsitoNegativoControlloLampada.
        /// </summary>
        public static EsitoControlloLampada Negativo(string codice, IEnumerable<string> motivazioni, string commento,
            IEnumerable<System.Guid> listaFoto) 
            => new(codice, new EsitoNegativoControlloLampada(motivazioni.Select(x => new MotivazioneEsitoNegativoControlloLampada(x)), Note.ParseFromNullable(commento),
                listaFoto ?? new List<System.Guid>()).ToMaybe());

        public static EsitoControlloLampada NonEffettuato(string codice) 
            => new(codice, TipoEsitoControlloMasterCheck.NonEffettuato);
        
        public static EsitoControlloLampada NonImpostato(string codice) 
            => new(codice, TipoEsitoControlloMasterCheck.NonImpostato);
    }
}

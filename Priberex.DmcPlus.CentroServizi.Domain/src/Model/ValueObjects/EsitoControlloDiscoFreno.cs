/*
 * Records the outcome of a brake disc check as a TipoEsitoControlloMasterCheck plus optional
 * negative details. The details stay Nothing unless the two-argument constructor or Negativo
 * supplies them. Named factories cover the positive, negative, not-set and not-performed cases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects
{
    public class EsitoControlloDiscoFreno : ValueObject<EsitoControlloDiscoFreno>
    {
        [JsonInclude] public TipoEsitoControlloMasterCheck Tipo { get; private set; }

        [JsonInclude] public Maybe<EsitoNegativoControlloFreno> EsitoNegativo { get; private set; } = new Nothing<EsitoNegativoControlloFreno>();

        [Obsolete]
        public EsitoControlloDiscoFreno()
        {
        }

        public EsitoControlloDiscoFreno(TipoEsitoControlloMasterCheck tipo)
        {
            Tipo = tipo;
        }
        
        public EsitoControlloDiscoFreno(TipoEsitoControlloMasterCheck tipo, Maybe<EsitoNegativoControlloFreno> esitoNegativo)
        {
            Tipo = tipo;
            EsitoNegativo = esitoNegativo;
        }

        public static EsitoControlloDiscoFreno Positivo() 
            => new(TipoEsitoControlloMasterCheck.Positivo);
        
        /// <summary>
        /// Each reason string is wrapped in a MotivazioneEsitoNegativoControlloFreno, the comment
        /// goes through Note.ParseFromNullable, and the photo ids are passed on as given. The
        /// details are wrapped with ToMaybe, so among the factories only this one sets
        /// EsitoNegativo.
        /// </summary>
        public static EsitoControlloDiscoFreno Negativo(
            IEnumerable<string> motivazioni, 
            string commento,
            IEnumerable<System.Guid> listaFoto) 
            => new(TipoEsitoControlloMasterCheck.Negativo, new EsitoNegativoControlloFreno(
                motivazioni.Select(x => new MotivazioneEsitoNegativoControlloFreno(x)),
                Note.ParseFromNullable(commento),
                listaFoto).ToMaybe());

        public static EsitoControlloDiscoFreno NonImpostato() 
            => new(TipoEsitoControlloMasterCheck.NonImpostato);
        
        public static EsitoControlloDiscoFreno NonEffettuato() 
            => new(TipoEsitoControlloMasterCheck.NonEffettuato);
    }
}

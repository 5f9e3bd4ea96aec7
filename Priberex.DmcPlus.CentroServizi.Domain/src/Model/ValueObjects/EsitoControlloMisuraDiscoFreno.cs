/*
 * Records a brake disc measurement check: the outcome type, optional measured and recommended
 * whole quantities, and optional negative details. The int? constructors turn each nullable number
 * into a Maybe: 22 becomes QuantitaIntera 22 wrapped by ToMaybe, and null becomes Nothing. They
 * then delegate to the four-argument constructor, which sets every property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects
{
    public class EsitoControlloMisuraDiscoFreno : ValueObject<EsitoControlloMisuraDiscoFreno>
    {
        [JsonInclude] public TipoEsitoControlloMasterCheck Tipo { get; private set; }

        [JsonInclude] public Maybe<QuantitaIntera> Misurato { get; private set; } =
            new Nothing<QuantitaIntera>();

        [JsonInclude] public Maybe<QuantitaIntera> Consigliato { get; private set; } =
            new Nothing<QuantitaIntera>();

        [JsonInclude] public Maybe<EsitoNegativoControlloFreno> EsitoNegativo { get; private set; } =
            new Nothing<EsitoNegativoControlloFreno>();

        [Obsolete]
        public EsitoControlloMisuraDiscoFreno()
        {
        }
        
        public EsitoControlloMisuraDiscoFreno(TipoEsitoControlloMasterCheck tipo)
        {
            Tipo = tipo;
        }
        
        public EsitoControlloMisuraDiscoFreno(TipoEsitoControlloMasterCheck tipo, 
            Maybe<QuantitaIntera> misurato, 
            Maybe<QuantitaIntera> consigliato,
            Maybe<EsitoNegativoControlloFreno> esitoNegativo)
        {
            Tipo = tipo;
            Misurato = misurato;
            Consigliato = consigliato;
            EsitoNegativo = esitoNegativo;
        }

        /// <summary>
        /// Sets no negative details, unlike the overload that takes a comment and photos.
        /// </summary>
        public EsitoControlloMisuraDiscoFreno(TipoEsitoControlloMasterCheck tipo, int? misurato, int? consigliato) :
            this(tipo, misurato.HasValue ? QuantitaIntera.From(misurato.Value).ToMaybe() : new Nothing<QuantitaIntera>(), consigliato.HasValue ? QuantitaIntera.From(consigliato.Value).ToMaybe() : new Nothing<QuantitaIntera>(), new Nothing<EsitoNegativoControlloFreno>())
        {
        }

        /// <summary>
        /// Always creates negative details with no reasons, the parsed comment and the photo ids,
        /// whatever tipo is. So results from Positivo also carry an EsitoNegativo holding the
        /// comment and photos.
        /// </summary>
        public EsitoControlloMisuraDiscoFreno(TipoEsitoControlloMasterCheck tipo, int? misurato, int? consigliato, string commento, IEnumerable<System.Guid> listaFoto) : 
            this(tipo, misurato.HasValue ? QuantitaIntera.From(misurato.Value).ToMaybe() : new Nothing<QuantitaIntera>(), consigliato.HasValue ? QuantitaIntera.From(consigliato.Value).ToMaybe() : new Nothing<QuantitaIntera>(), 
                new EsitoNegativoControlloFreno(Enumerable.Empty<MotivazioneEsitoNegativoControlloFreno>(),
                    Note.ParseFromNullable(commento),
                    listaFoto ?? new List<System.Guid>()).ToMaybe())
        {
        }

        /// <summary>
        /// Null photo lists become empty lists here as well as in the constructor. For example,
        /// Positivo(22, null, null, null) gives Misurato 22, Consigliato Nothing and details with
        /// an empty photo list.
        /// </summary>
        public static EsitoControlloMisuraDiscoFreno Positivo(int? misurato, int? consigliato, string commento, IEnumerable<System.Guid> listaFoto) 
            => new(TipoEsitoControlloMasterCheck.Positivo, misurato, consigliato, commento, listaFoto ?? new List<System.Guid>());

        public static EsitoControlloMisuraDiscoFreno Negativo(int? misurato, int? consigliato,
            string commento, IEnumerable<System.Guid> listaFoto)
            => new(TipoEsitoControlloMasterCheck.Negativo, misurato,
                consigliato, commento, listaFoto ?? new List<System.Guid>());

        /// <summary>
        /// Uses the single-argument constructor, so all three optional parts stay Nothing.
        /// </summary>
        public static EsitoControlloMisuraDiscoFreno NonImpostato() 
            => new(TipoEsitoControlloMasterCheck.NonImpostato);
    }
}

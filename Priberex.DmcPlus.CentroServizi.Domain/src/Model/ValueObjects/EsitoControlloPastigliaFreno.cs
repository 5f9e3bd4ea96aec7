/*
 * Records a brake pad check: the outcome type, optional residual thickness and optional negative
 * details. Positivo and Negativo both pass through the constructor that takes a comment and
 * photos, while NonEffettuato and NonImpostato leave thickness and details as Nothing.
 * SpessoreCritico reads the thickness afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects
{
    public class EsitoControlloPastigliaFreno : ValueObject<EsitoControlloPastigliaFreno>
    {
        [JsonInclude]
        public TipoEsitoControlloMasterCheck Tipo { get; private set; }

        [JsonInclude]
        public Maybe<EsitoNegativoControlloFreno> EsitoNegativo { get; private set; } =
            new Nothing<EsitoNegativoControlloFreno>();

        [JsonInclude]
        public Maybe<QuantitaIntera> SpessoreResiduo { get; private set; } =
            new Nothing<QuantitaIntera>();

        [Obsolete]
        public EsitoControlloPastigliaFreno()
        {
        }

        public EsitoControlloPastigliaFreno(TipoEsitoControlloMasterCheck tipo)
        {
            Tipo = tipo;
        }

        public EsitoControlloPastigliaFreno(TipoEsitoControlloMasterCheck tipo,
            Maybe<QuantitaIntera> spessoreResiduo,
            Maybe<EsitoNegativoControlloFreno> esitoNegativo)
        {
            Tipo = tipo;
            SpessoreResiduo = spessoreResiduo;
            EsitoNegativo = esitoNegativo;
        }

        /// <summary>
        /// The nullable thickness goes to QuantitaIntera.From, and negative details with no reasons
        /// are built whatever tipo is. So a Positivo result also holds the comment and photos in
        /// EsitoNegativo.
        /// </summary>
        public EsitoControlloPastigliaFreno(TipoEsitoControlloMasterCheck tipo, int? spessoreResiduo,
            string commento, IEnumerable<System.Guid> listaFoto) :
            this(tipo, QuantitaIntera.From(spessoreResiduo),
                new EsitoNegativoControlloFreno(Enumerable.Empty<MotivazioneEsitoNegativoControlloFreno>(),
                    Note.ParseFromNullable(commento),
                    listaFoto ?? new List<System.Guid>()).ToMaybe())
        {
        }

        public static EsitoControlloPastigliaFreno Positivo(int? spessoreResiduo, string commento,
            IEnumerable<System.Guid> listaFoto) 
            => new(TipoEsitoControlloMasterCheck.Positivo, spessoreResiduo, commento, listaFoto ?? new List<System.Guid>());

        /// <summary>
        /// A null photo list is replaced by an empty list before it reaches the constructor.
        /// </summary>
        public static EsitoControlloPastigliaFreno Negativo(int? spessoreResiduo,
            string commento, IEnumerable<System.Guid> listaFoto)
            => new(TipoEsitoControlloMasterCheck.Negativo, spessoreResiduo,
                commento, listaFoto ?? new List<System.Guid>());

        public static EsitoControlloPastigliaFreno NonEffettuato() 
            => new(TipoEsitoControlloMasterCheck.NonEffettuato);

        public static EsitoControlloPastigliaFreno NonImpostato() 
            => new(TipoEsitoControlloMasterCheck.NonImpostato);

        /// <summary>
        /// Compares against 3 inclusive and treats a missing thickness as not critical: 3 gives
        /// true, 4 gives false, and Nothing gives false.
        /// </summary>
        public bool SpessoreCritico()
        {
            return SpessoreResiduo.Match(x => x.Value <= 3, false);
        }
    }
}

/*
 * Describes how a master-check template asks for negative-result reasons. It holds the single or
 * multiple choice type, the front/rear split flag, whether a comment or a photo may be attached,
 * and the allowed reasons. Callers normally go through the three static factories. These fix the
 * choice type and copy the reasons into a fresh immutable list, while the constructor only assigns
 * what it receives.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class EsitoNegativoModelloControlloMasterCheck : ValueObject<EsitoNegativoModelloControlloMasterCheck>
{
	[JsonInclude]
	public TipoSceltaMotivazioniEsitoNegativoControlloMasterCheck TipoSceltaMotivazioni { get; private set; }

	[JsonInclude] public bool SuddivisioneAnteriorePosteriore { get; private set; }

	[JsonInclude] public bool PossibilitaCommento { get; private set; }
	[JsonInclude] public bool PossibilitaFoto { get; private set; }

	public ImmutableList<MotivazioneEsitoNegativoModelloControlloMasterCheck> MotivazioniEsitoNegativo { get; private set; }

	/// <summary>
	/// Stores motivazioniEsitoNegativo as given; the factories always pass a list they have just
	/// built from their own input.
	/// </summary>
	[Obsolete]
	public EsitoNegativoModelloControlloMasterCheck(
		TipoSceltaMotivazioniEsitoNegativoControlloMasterCheck tipoSceltaMotivazioni,
		bool suddivisioneAnteriorePosteriore,
		bool possibilitaCommento,
		bool possibilitaFoto,
		ImmutableList<MotivazioneEsitoNegativoModelloControlloMasterCheck> motivazioniEsitoNegativo)
	{
		TipoSceltaMotivazioni = tipoSceltaMotivazioni;
		SuddivisioneAnteriorePosteriore = suddivisioneAnteriorePosteriore;
		PossibilitaCommento = possibilitaCommento;
		PossibilitaFoto = possibilitaFoto;
		MotivazioniEsitoNegativo = motivazioniEsitoNegativo;
	}
	
	public static EsitoNegativoModelloControlloMasterCheck SceltaSingola(
		bool suddivisioneAnteriorePosteriore,
		bool possibilitaCommento,
		bool possibilitaFoto,
		IEnumerable<MotivazioneEsitoNegativoModelloControlloMasterCheck> motivazioniEsitoNegativo)
		=> new(
			TipoSceltaMotivazioniEsitoNegativoControlloMasterCheck.Singola,
			suddivisioneAnteriorePosteriore,
			possibilitaCommento,
			possibilitaFoto,
			ImmutableList.Create(motivazioniEsitoNegativo.ToArray()));

	public static EsitoNegativoModelloControlloMasterCheck SceltaMultipla(
		bool suddivisioneAnteriorePosteriore,
		bool possibilitaCommento,
		bool possibilitaFoto,
		IEnumerable<MotivazioneEsitoNegativoModelloControlloMasterCheck> motivazioniEsitoNegativo)
		=> new(
			TipoSceltaMotivazioniEsitoNegativoControlloMasterCheck.Multipla,
			suddivisioneAnteriorePosteriore,
			possibilitaCommento,
			possibilitaFoto,
			ImmutableList.Create(motivazioniEsitoNegativo.ToArray()));

	/// <summary>
	/// Returns Nothing when neither a comment nor a photo is allowed, because a template with no
	/// reasons would then ask for nothing. Otherwise it yields a single-choice template with no
	/// front/rear split and an empty reason list. For example, (true, false) gives a template that
	/// allows a comment, forbids a photo and lists no reasons.
	/// </summary>
	public static Maybe<EsitoNegativoModelloControlloMasterCheck> SenzaMotivazioni(
		bool possibilitaCommento,
		bool possibilitaFoto)
	{
		if (possibilitaCommento || possibilitaFoto)
		{
			return new EsitoNegativoModelloControlloMasterCheck(
				TipoSceltaMotivazioniEsitoNegativoControlloMasterCheck.Singola,
				false,
				possibilitaCommento,
				possibilitaFoto,
				ImmutableList<MotivazioneEsitoNegativoModelloControlloMasterCheck>.Empty).ToMaybe();
		}

		return new Nothing<EsitoNegativoModelloControlloMasterCheck>();
	}
}

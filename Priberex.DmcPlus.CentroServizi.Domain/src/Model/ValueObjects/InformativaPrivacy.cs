/*
 * Records the answer to a privacy notice: accepted, refused or not communicated, with an optional
 * acceptance date and signature. Instances come from the static factories, and only acceptance
 * sets a date. Comunicata is derived from Risposta rather than stored, so JSON skips it.
 */
using System;
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class InformativaPrivacy : ValueObject<InformativaPrivacy>
{
	[JsonIgnore] public bool Comunicata => Risposta != TipoRispostaInformativaPrivacy.NonComunicata;

	[JsonInclude] public TipoRispostaInformativaPrivacy Risposta { get; private set; } =
		TipoRispostaInformativaPrivacy.NonComunicata;

	[JsonInclude] public Maybe<LocalDate> DataAccettazione { get; private set; } = new Nothing<LocalDate>();

	[JsonInclude] public Maybe<string> Firma { get; private set; } = new Nothing<string>();

	[Obsolete]
	public InformativaPrivacy(){}

	private InformativaPrivacy(
		TipoRispostaInformativaPrivacy risposta,
		Maybe<LocalDate> dataAccettazione,
		Maybe<string> firma)
	{
		Risposta = risposta;
		DataAccettazione = dataAccettazione;
		Firma = firma;
	}
	
	/// <summary>
	/// Leaves DataAccettazione at its Nothing initializer, which NonAccettata and NonComunicata
	/// rely on.
	/// </summary>
	private InformativaPrivacy(TipoRispostaInformativaPrivacy risposta, Maybe<string> firma)
	{
		Risposta = risposta;
		Firma = firma;
	}
	
	/// <summary>
	/// Chains to the two-argument constructor to fix Risposta to Accettata, then adds the date on
	/// top.
	/// </summary>
	private InformativaPrivacy(
		LocalDate dataAccettazione, 
		Maybe<string> firma)
		: this(TipoRispostaInformativaPrivacy.Accettata, firma)
	{
		DataAccettazione = dataAccettazione.ToMaybe();
	}

	public static InformativaPrivacy Accettata(LocalDate dataAccettazione, string? firma)
		=> new(dataAccettazione, firma.ToMaybe());

	public static InformativaPrivacy AccettataSenzaFirma(LocalDate dataAccettazione)
		=> new(dataAccettazione, new Nothing<string>());

	public static InformativaPrivacy NonAccettata(Maybe<string> firma)
		=> new(TipoRispostaInformativaPrivacy.NonAccettata, firma);

	public static InformativaPrivacy NonComunicata() =>
		new(TipoRispostaInformativaPrivacy.NonComunicata, new Nothing<string>());
}

/*
 * Records a negative lamp-check result: the reasons chosen, an optional note and the identifiers
 * of attached photos, stored as immutable lists. The constructor copies its inputs once, and
 * AggiornaListaFotoInternal afterwards replaces only the photo list.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class EsitoNegativoControlloLampada : ValueObject<EsitoNegativoControlloLampada>
{
	[JsonInclude] public Maybe<Note> Note { get; private set; } = new Nothing<Note>();
	[JsonInclude] public Maybe<Foto> Foto { get; private set; } = new Nothing<Foto>();

	[JsonInclude] public ImmutableList<Guid> ListaFoto { get; private set; } = ImmutableList<Guid>.Empty;

	[JsonInclude]
	public ImmutableList<MotivazioneEsitoNegativoControlloLampada> Motivazioni { get; private set; } =
		ImmutableList<MotivazioneEsitoNegativoControlloLampada>.Empty;

	/// <summary>
	/// Leaves every property at its initializer: empty lists and Nothing for note and photo.
	/// </summary>
	[Obsolete]
	public EsitoNegativoControlloLampada(){}
	
	public EsitoNegativoControlloLampada(
		IEnumerable<MotivazioneEsitoNegativoControlloLampada> motivazioni,
		Maybe<Note> note,
		IEnumerable<Guid> listaFoto)
	{
		Motivazioni = ImmutableList.Create(motivazioni.ToArray());
		Note = note;
		ListaFoto = ImmutableList.Create(listaFoto.ToArray());
	}

	/// <summary>
	/// Replaces the whole list rather than appending, so an empty sequence clears every photo
	/// identifier.
	/// </summary>
	public void AggiornaListaFotoInternal(IEnumerable<Guid> listaFoto)
	{
		ListaFoto = ImmutableList.Create(listaFoto.ToArray());
	}	
}

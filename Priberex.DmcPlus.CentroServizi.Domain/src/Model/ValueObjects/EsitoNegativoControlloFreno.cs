/*
 * Records a negative brake-check result: the chosen reasons, an optional note and the identifiers
 * of attached photos, each list held as an immutable list. The constructor snapshots its inputs.
 * AggiornaListaFotoInternal later swaps only the photo list, leaving the reasons and the note
 * untouched.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class EsitoNegativoControlloFreno : ValueObject<EsitoNegativoControlloFreno>
{
	[JsonInclude] public Maybe<Note> Note { get; private set; } = new Nothing<Note>();
	[JsonInclude] public Maybe<Foto> Foto { get; private set; } = new Nothing<Foto>();

	[JsonInclude] public ImmutableList<Guid> ListaFoto { get; private set; } = ImmutableList<Guid>.Empty;

	[JsonInclude]
	public ImmutableList<MotivazioneEsitoNegativoControlloFreno> ListaMotivazioniEsitoNegativo { get; private set; } =
		ImmutableList<MotivazioneEsitoNegativoControlloFreno>.Empty;
	
	[Obsolete]
	public EsitoNegativoControlloFreno(){}

	public EsitoNegativoControlloFreno(
		IEnumerable<MotivazioneEsitoNegativoControlloFreno> motivazioni,
		Maybe<Note> note,
		IEnumerable<Guid> listaFoto)
	{
		// ToArray enumerates each input sequence once, so later changes to the caller's sequence
		// do not reach this object.
		ListaMotivazioniEsitoNegativo = ImmutableList.Create(motivazioni.ToArray());
		Note = note;
		ListaFoto = ImmutableList.Create(listaFoto.ToArray());
	}

	public void AggiornaListaFotoInternal(IEnumerable<Guid> listaFoto)
	{
		ListaFoto = ImmutableList.Create(listaFoto.ToArray());
	}
}

/*
 * Records a negative master-check result: the reasons chosen, an optional comment (typed as Note)
 * and the identifiers of attached photos, held in immutable lists. The constructor snapshots its
 * sequences, and AggiornaListaFotoInternal later swaps only the photo list.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class EsitoNegativoControlloMasterCheck : ValueObject<EsitoNegativoControlloMasterCheck>
{
	[JsonInclude] public Maybe<Note> Commento { get; private set; } = new Nothing<Note>();
	[JsonInclude] public Maybe<Foto> Foto { get; private set; } = new Nothing<Foto>();

	[JsonInclude] public ImmutableList<Guid> ListaFoto { get; private set; } = ImmutableList<Guid>.Empty;


	[JsonInclude]
	public ImmutableList<MotivazioneEsitoNegativoControlloMasterCheck> MotivazioniEsitoNegativo { get; private set; } =
		ImmutableList<MotivazioneEsitoNegativoControlloMasterCheck>.Empty;
	   
	/// <summary>
	/// Leaves every property at its initializer: empty lists and Nothing for comment and photo.
	/// </summary>
	[Obsolete]
	public EsitoNegativoControlloMasterCheck(){}

	public EsitoNegativoControlloMasterCheck(
		IEnumerable<MotivazioneEsitoNegativoControlloMasterCheck> motivazioni,
		Maybe<Note> commento,
		IEnumerable<Guid> listaFoto)
	{
		MotivazioniEsitoNegativo = ImmutableList.Create(motivazioni.ToArray());
		Commento = commento;
		ListaFoto = ImmutableList.Create(listaFoto.ToArray());
	}

	/// <summary>
	/// Builds a new list from the input rather than merging, so identifiers missing from listaFoto
	/// are dropped.
	/// </summary>
	public void AggiornaListaFotoInternal(IEnumerable<Guid> listaFoto)
	{
		ListaFoto = ImmutableList.Create(listaFoto.ToArray());
	}	
}

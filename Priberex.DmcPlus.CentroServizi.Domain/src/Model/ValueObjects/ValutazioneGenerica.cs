/*
 * A generic evaluation: an outcome plus an optional comment, an optional photo and a list of photo
 * ids. From normalizes its input by outcome, and the defaults give NonImpostato, no comment, no
 * photo and an empty list.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class ValutazioneGenerica : ValueObject<ValutazioneGenerica>
{
    [JsonInclude]
    public TipoEsitoValutazioneGenerica Esito { get; private set; } = TipoEsitoValutazioneGenerica.NonImpostato;

    [JsonInclude]
    public Maybe<Note> Commento { get; private set; } = new Nothing<Note>();

    [JsonInclude]
    public Maybe<Foto> Foto { get; private set; } = new Nothing<Foto>();

    /// <summary>
    /// Defaults to an empty list, so an evaluation built without photos never holds a null list.
    /// </summary>
    [JsonInclude]
    public IEnumerable<Guid> ListaFoto { get; private set; } = new List<Guid>();

    [Obsolete]
    public ValutazioneGenerica()
    {
    }

    private ValutazioneGenerica(TipoEsitoValutazioneGenerica esito)
    {
        Esito = esito;
    }

    private ValutazioneGenerica(TipoEsitoValutazioneGenerica esito, Maybe<Note> commento, IEnumerable<Guid> listaFoto)
    {
        Esito = esito;
        Commento = commento;
        ListaFoto = listaFoto;
    }

    /// <summary>
    /// Positivo drops the comment and photos. Negativo keeps both as passed. Any other value
    /// becomes NonImpostato with the defaults. No path sets Foto, so it stays Nothing.
    /// </summary>
    public static ValutazioneGenerica From(TipoEsitoValutazioneGenerica esito, Maybe<Note> commento, IEnumerable<Guid> listaFoto)
    {
        if (esito == TipoEsitoValutazioneGenerica.Positivo)
            return new ValutazioneGenerica(TipoEsitoValutazioneGenerica.Positivo);

        if (esito == TipoEsitoValutazioneGenerica.Negativo)
            return new ValutazioneGenerica(TipoEsitoValutazioneGenerica.Negativo, commento, listaFoto);

        return new ValutazioneGenerica(TipoEsitoValutazioneGenerica.NonImpostato);
    }
}

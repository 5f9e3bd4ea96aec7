/*
 * Records a vehicle inspection as a single overall condition rating, ValutazioneGenerica, which is
 * set once through the constructor and serialized through JsonInclude on its private setter.
 */
using Priberex.DddInfrastructure.Core;
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class IspezioneVeicolo : ValueObject<IspezioneVeicolo>
{
    [JsonInclude]
    public ValutazioneGenerica CondizioniVeicolo { get; private set; }

    public IspezioneVeicolo(ValutazioneGenerica condizioniVeicolo)
    {
        CondizioniVeicolo = condizioniVeicolo;
    }
}

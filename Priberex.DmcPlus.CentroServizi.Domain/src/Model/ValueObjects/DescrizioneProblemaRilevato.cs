/*
 * Wraps the free-text description of a detected problem; the single constructor stores the string
 * as given, with no parameterless alternative.
 */
using Priberex.DddInfrastructure.Core;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class DescrizioneProblemaRilevato : ValueObject<DescrizioneProblemaRilevato>
{
    [JsonInclude]
    public string Descrizione { get; private set; }

    public DescrizioneProblemaRilevato(string descrizione)
    {
        this.Descrizione = descrizione;
    }
}

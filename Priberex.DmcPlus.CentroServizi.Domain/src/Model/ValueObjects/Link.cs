/*
 * Pairs an AbsoluteUrl with a description as init-only values. The obsolete constructor leaves
 * them as a default AbsoluteUrl and an empty string.
 */
using Priberex.DddInfrastructure.Core;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class Link : ValueObject<Link>
{
    [JsonInclude]
    public AbsoluteUrl Url { get; init; } = new();

    [JsonInclude]
    public string Descrizione { get; init; } = string.Empty;

    [Obsolete]
    public Link()
    {
    }

    public Link(AbsoluteUrl url, string descrizione)
    {
        Url = url;
        Descrizione = descrizione;
    }
}

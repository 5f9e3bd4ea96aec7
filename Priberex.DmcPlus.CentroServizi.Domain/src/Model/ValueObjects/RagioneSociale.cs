/*
 * Wraps a company name string. Parse stores it exactly as given, with no trimming, no change of
 * case and no emptiness check.
 */
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class RagioneSociale : ValueObject<RagioneSociale>
{
    [Obsolete]
    public RagioneSociale() : this(string.Empty)
    {
    }

    [JsonInclude] public string Valore { get; private set; } = string.Empty;

    private RagioneSociale(string valore)
    {
        Valore = valore;
    }

    public static RagioneSociale Parse(string valore)
    {
        return new RagioneSociale(valore);
    }
}

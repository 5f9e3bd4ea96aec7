using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

/// <summary>
/// Codice di avviamento postale; stored as given (trimmed), with no format check.
/// </summary>
public class Cap : ValueObject<Cap>
{
    public static Cap Empty => new(string.Empty);

    [JsonInclude] public string Valore { get; private set; } = string.Empty;

    [Obsolete(ObsoleteMessages.OBSOLETE_PUBLIC_FORMER_ONLY_USED_BY_JSONCONSTRUCTOR)]
    public Cap()
    {
    }

    private Cap(string valore)
    {
        Valore = valore;
    }

    /// <summary>
    /// A null or blank value gives the empty postcode.
    /// </summary>
    public static Cap Parse(string? valore) => string.IsNullOrWhiteSpace(valore) ? Empty : new Cap(valore.Trim());

    public override string ToString() => Valore;
}

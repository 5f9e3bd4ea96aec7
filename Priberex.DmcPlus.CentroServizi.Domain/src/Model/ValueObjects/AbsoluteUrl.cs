using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

/// <summary>
/// Indirizzo web assoluto (es. https://...).
/// </summary>
public class AbsoluteUrl : ValueObject<AbsoluteUrl>
{
    [JsonInclude] public string Valore { get; private set; } = string.Empty;

    [Obsolete(ObsoleteMessages.OBSOLETE_PUBLIC_FORMER_ONLY_USED_BY_JSONCONSTRUCTOR)]
    public AbsoluteUrl()
    {
    }

    private AbsoluteUrl(string valore)
    {
        Valore = valore;
    }

    /// <summary>
    /// Throws ArgumentException when the text is not an absolute URI.
    /// </summary>
    public static AbsoluteUrl Parse(string valore)
    {
        if (!Uri.TryCreate(valore, UriKind.Absolute, out var uri))
        {
            throw new ArgumentException(nameof(valore));
        }

        return new AbsoluteUrl(uri.OriginalString);
    }

    public override string ToString() => Valore;
}

/*
 * Holds a plate string that is always upper-cased with invariant rules. Parse rejects blank input.
 */
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class Targa : ValueObject<Targa>
{
    [JsonInclude] public string Valore { get; private set; }

    [Obsolete]
    public Targa() : this(string.Empty)
    {
    }

    private Targa(string valore)
    {
        // Invariant upper-casing: "ab123cd" becomes "AB123CD". Whitespace is not trimmed.
        Valore = valore.ToUpperInvariant();
    }

    public static Targa Parse(string valore)
    {
        // Null, empty and whitespace-only values throw ArgumentException before any instance is
        // built.
        if (string.IsNullOrWhiteSpace(valore))
        {
            throw new ArgumentException(nameof(valore));
        }

        return new Targa(valore);
    }
}

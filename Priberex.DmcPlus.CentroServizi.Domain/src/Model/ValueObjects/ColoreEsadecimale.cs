/*
 * Holds a colour as a seven-character hex string and validates it during parsing. Parse checks the
 * length, the leading '#' and the hex digits, and only then does the private constructor
 * upper-case the value. For example, "#a1b2c3" passes and is stored as "#A1B2C3", while "#12345"
 * fails on length.
 */
using Priberex.DddInfrastructure.Core;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class ColoreEsadecimale : ValueObject<ColoreEsadecimale>
{
    public static ColoreEsadecimale Nero => new ColoreEsadecimale("#000000");

    public static ColoreEsadecimale Bianco => new ColoreEsadecimale("#FFFFFF");

    public string Valore { get; init; } = "#000000";

    private ColoreEsadecimale(string valore)
    {
        this.Valore = valore.ToUpperInvariant();
    }

    public static ColoreEsadecimale Parse(string valore)
    {
        if (valore.Length != 7)
        {
            throw new ArgumentException("Invalid length", nameof(valore));
        }

        if (valore.First() != '#')
        {
            throw new ArgumentException("Musta start with #", nameof(valore));
        }

        var valoreSenzaCancelletto = valore[1..];

        // Uri.IsHexDigit accepts 0-9, a-f and A-F, so mixed case passes here.
        if (!valoreSenzaCancelletto.All(Uri.IsHexDigit))
        {
            throw new ArgumentException("Invalid format", nameof(valore));
        }

        return new ColoreEsadecimale(valore);
    }
}

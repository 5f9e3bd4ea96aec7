/*
 * Two customer categories, B2C and B2B, as value objects keyed by a single code; Parse maps a code
 * back case-insensitively and ToString localises it.
 */
using Priberex.DddInfrastructure.Core;
using System;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class TipoCliente : ValueObject<TipoCliente>
{
    public static TipoCliente B2C => new ("B2C");
    public static TipoCliente B2B => new("B2B");

    [JsonInclude]
    public string Codice { get; private set; }

    [Obsolete]
    public TipoCliente() : this(string.Empty)
    {
    }

    private TipoCliente(string codice)
    {
        Codice = codice;
    }

    /// <summary>
    /// Falls back to the raw code when the resource lookup returns null.
    /// </summary>
    public override string ToString() => Resources.TipoCliente.ResourceManager.GetString(Codice) ?? Codice;

    public static TipoCliente Parse(string codice)
    {
        if (codice.Equals(B2C.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return B2C;
        }

        if (codice.Equals(B2B.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return B2B;
        }

        // Any other code, such as "b2x", ends here.
        throw new NotSupportedException();
    }
}

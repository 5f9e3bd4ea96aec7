/*
 * Two brake kinds, Disco and Tamburo, as coded value objects. Parse reads a code
 * case-insensitively and throws NotSupportedException for any other code, and comparison uses
 * Codice alone.
 */
using Priberex.DddInfrastructure.Core;
using System;
using System.Reflection;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class TipoFreno : ValueObject<TipoFreno>
{
    public static TipoFreno Disco => new ("D", "Disco");
    public static TipoFreno Tamburo => new ("T", "Tamburo");

    [JsonInclude]
    public string Codice { get; private set; }

    [JsonInclude]
    public string Descrizione { get; private set; }

    /// <summary>
    /// Leaves both properties empty until a deserialiser fills them through the JsonInclude private
    /// setters.
    /// </summary>
    [Obsolete]
    public TipoFreno() : this(string.Empty, string.Empty)
    {
    }

    private TipoFreno(string codice, string descrizione)
    {
        Codice = codice;
        Descrizione = descrizione;
    }

    public override string ToString()
    {
        // Localised via the entry named after Descrizione, and null if that entry is absent.
        return Resources.TipoFreno.ResourceManager.GetString(Descrizione);
    }

    public static TipoFreno Parse(string codice)
    {
        if (codice.Equals(Disco.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Disco;
        }

        if (codice.Equals(Tamburo.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Tamburo;
        }

        // Reached for codes other than D or T, including the empty string, while "t" still returns
        // Tamburo.
        throw new NotSupportedException();
    }

    protected override Func<PropertyInfo, bool> FilterComparisonProperties()
    {
        return pi => pi.Name == nameof(Codice);
    }
}

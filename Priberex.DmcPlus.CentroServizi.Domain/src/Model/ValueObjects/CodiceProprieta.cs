/*
 * Wraps the code string for this type; Parse copies the input into Codice without validation, and
 * the Obsolete parameterless constructor starts it empty.
 */
using Priberex.DddInfrastructure.Core;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class CodiceProprieta : ValueObject<CodiceProprieta>
{
    [JsonInclude]
    public string Codice { get; private set; }

    [Obsolete]
    public CodiceProprieta() : this(string.Empty) { }

    private CodiceProprieta(string codice)
    {
        this.Codice = codice;
    }

    public static CodiceProprieta Parse(string codice)
    {
        return new CodiceProprieta(codice);
    }
}

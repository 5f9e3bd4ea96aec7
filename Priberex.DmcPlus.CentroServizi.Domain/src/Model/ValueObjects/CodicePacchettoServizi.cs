/*
 * Wraps a service package code string; Parse accepts any input unchanged, and the public
 * parameterless constructor, flagged Obsolete, sets the code to an empty string.
 */
using Priberex.DddInfrastructure.Core;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class CodicePacchettoServizi : ValueObject<CodicePacchettoServizi>
{
    [JsonInclude]
    public string Codice { get; private set; }

    [Obsolete]
    public CodicePacchettoServizi() : this(string.Empty) { }

    private CodicePacchettoServizi(string codice)
    {
        this.Codice = codice;
    }

    public static CodicePacchettoServizi Parse(string codice)
    {
        return new CodicePacchettoServizi(codice);
    }
}

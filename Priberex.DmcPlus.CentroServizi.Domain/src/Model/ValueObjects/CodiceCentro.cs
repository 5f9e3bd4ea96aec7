/*
 * Wraps a centre code string as a value type; Parse stores the input unchanged without validation,
 * and the public parameterless constructor gives an empty code.
 */
using Priberex.DddInfrastructure.Core;
using System.Linq.Expressions;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class CodiceCentro : ValueObject<CodiceCentro>
{
    [JsonInclude]
    public string Codice { get; private set; }
    
    public CodiceCentro() : this(string.Empty) { }

    private CodiceCentro(string codice)
    {
        this.Codice = codice;
    }

    public static CodiceCentro Parse(string codice)
    {
        return new CodiceCentro(codice); 
    }
}

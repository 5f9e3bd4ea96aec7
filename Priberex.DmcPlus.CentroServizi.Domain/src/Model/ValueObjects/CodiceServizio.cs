/*
 * Wraps a service code string; Parse stores whatever it receives without format checks, and the
 * Obsolete public constructor leaves Codice empty.
 */
using Priberex.DddInfrastructure.Core;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class CodiceServizio : ValueObject<CodiceServizio>
{
    [JsonInclude]
    public string Codice { get; private set; }

    [Obsolete]
    public CodiceServizio() : this(string.Empty) { }

    private CodiceServizio(string codice) 
    {
        this.Codice = codice;
    }

    public static CodiceServizio Parse(string codice)
    {
        return new CodiceServizio(codice);
    }
}

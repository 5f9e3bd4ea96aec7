/*
 * Wraps an external code string; Parse keeps the input exactly as passed, null included, while the
 * Obsolete public constructor produces an empty code.
 */
using Priberex.DddInfrastructure.Core;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class CodiceEsterno : ValueObject<CodiceEsterno>
{
    [JsonInclude]
    public string Codice { get; private set; }

    [Obsolete]
    public CodiceEsterno() : this(string.Empty) { }

    private CodiceEsterno(string codice)
    {
        this.Codice = codice;
    }

    public static CodiceEsterno Parse(string codice)
    {
        return new CodiceEsterno(codice);
    }
}

/*
 * Wraps a master-check template code string; Parse stores the input as is without validation,
 * while the Obsolete parameterless constructor gives an empty code.
 */
using Priberex.DddInfrastructure.Core;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class CodiceTemplateMasterCheck : ValueObject<CodiceTemplateMasterCheck>
{
    [JsonInclude]
    public string Codice { get; private set; }

    [Obsolete]
    public CodiceTemplateMasterCheck() : this(string.Empty) { }

    private CodiceTemplateMasterCheck(string codice)
    {
        this.Codice = codice;
    }

    public static CodiceTemplateMasterCheck Parse(string codice)
    {
        return new CodiceTemplateMasterCheck(codice);
    }
}

/*
 * Wraps a master-check control code string; Parse stores the input as given without checks, and
 * the only public constructor, marked Obsolete, yields an empty code.
 */
using Priberex.DddInfrastructure.Core;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class CodiceControlloMasterCheck : ValueObject<CodiceControlloMasterCheck>
{
    [JsonInclude]
    public string Codice { get; private set; }

    [Obsolete]
    public CodiceControlloMasterCheck() : this(string.Empty) { }

    private CodiceControlloMasterCheck(string codice)
    {
        this.Codice = codice;
    }

    public static CodiceControlloMasterCheck Parse(string codice)
    {
        return new CodiceControlloMasterCheck(codice);
    }
}

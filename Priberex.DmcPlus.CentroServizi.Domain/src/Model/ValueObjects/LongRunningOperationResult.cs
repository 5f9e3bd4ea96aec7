/*
 * Records the outcome of a long-running operation as a short code (NA, OK or ER) with an English
 * description. Each static property returns a new instance, and comparison is limited to Code.
 */
using Priberex.DddInfrastructure.Core;
using System.Reflection;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class LongRunningOperationResult : ValueObject<LongRunningOperationResult>
{
    public string Code { get; private set; } = string.Empty;
    public string Description { get; private set; } = string.Empty;

    private LongRunningOperationResult(
        string code,
        string description)
    {
        Code = code;
        Description = description;
    }

    public static LongRunningOperationResult NotAvailable => new(
        code: "NA",
        description: "Not available");

    public static LongRunningOperationResult Ok => new(
        code: "OK",
        description: "Ok");

    public static LongRunningOperationResult Error => new(
        code: "ER",
        description: "Error");

    /// <summary>
    /// Matching ignores case, so "ok" yields Ok. Any other code, including an empty string, falls
    /// back to NotAvailable instead of throwing, unlike the status parser. A null code throws from
    /// the Equals call.
    /// </summary>
    public static LongRunningOperationResult ParseCode(string code)
    {
        if (code.Equals(Ok.Code, StringComparison.InvariantCultureIgnoreCase)) { return Ok; }
        if (code.Equals(Error.Code, StringComparison.InvariantCultureIgnoreCase)) { return Error; }
        return NotAvailable;
    }
    protected override Func<PropertyInfo, bool> FilterComparisonProperties() => (PropertyInfo pi) => pi.Name == nameof(Code);
}

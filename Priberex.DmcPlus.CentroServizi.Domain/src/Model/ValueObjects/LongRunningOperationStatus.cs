/*
 * Tracks the lifecycle state of a long-running operation as a one-letter code (N, R or C) with an
 * English description. Static properties build a new instance on each read, and
 * FilterComparisonProperties restricts comparison to Code.
 */
using Priberex.DddInfrastructure.Core;
using System.Reflection;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class LongRunningOperationStatus : ValueObject<LongRunningOperationStatus>
{
    public string Code { get; private set; } = string.Empty;
    public string Description { get; private set; } = string.Empty;

    private LongRunningOperationStatus(
        string code,
        string description)
    {
        Code = code;
        Description = description;
    }

    public static LongRunningOperationStatus New => new(
        code: "N",
        description: "New");

    public static LongRunningOperationStatus Running => new(
        code: "R",
        description: "Running");

    public static LongRunningOperationStatus Completed => new(
        code: "C",
        description: "Completed");

    /// <summary>
    /// Matching ignores case, so "r" yields Running. Any code other than N, R or C throws
    /// NotSupportedException rather than falling back to a default. A null code throws from the
    /// Equals call.
    /// </summary>
    public static LongRunningOperationStatus ParseCode(string code)
    {
        if (code.Equals(New.Code, StringComparison.InvariantCultureIgnoreCase)) { return New; }
        if (code.Equals(Running.Code, StringComparison.InvariantCultureIgnoreCase)) { return Running; }
        if (code.Equals(Completed.Code, StringComparison.InvariantCultureIgnoreCase)) { return Completed; }
        throw new NotSupportedException();
    }
    protected override Func<PropertyInfo, bool> FilterComparisonProperties() => (PropertyInfo pi) => pi.Name == nameof(Code);
}

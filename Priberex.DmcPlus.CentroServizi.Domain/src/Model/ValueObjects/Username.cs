/*
 * A user name value object that stores its text in invariant lowercase, so "Mario.Rossi" and
 * "mario.rossi" hold the same value. A null value is rejected, and TryParse turns that rejection
 * into a false result.
 */
using System;
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public sealed class Username : ValueObject<Username>
{
    [JsonInclude]
    public string Value { get; private set; }

    [JsonConstructor]
    [Obsolete]
    public Username(string value)
    {
        Value = (value ?? throw new ArgumentNullException(nameof(value))).ToLowerInvariant();
    }

    public static Username Parse(string value)
    {
        return new Username(value);
    }

    public static bool TryParse(string value, out Username? username)
    {
        // The out value stays null whenever false is returned.
        username = null;
        try
        {
            username = new Username(value);

            return true;
        }
        catch (ArgumentNullException)
        {
            return false;
        }
        catch (ArgumentException)
        {
            return false;
        }
    }

    public override string ToString()
    {
        // Value is never null after the constructor, but an empty string is still returned if it
        // were.
        return Value ?? "";
    }
}

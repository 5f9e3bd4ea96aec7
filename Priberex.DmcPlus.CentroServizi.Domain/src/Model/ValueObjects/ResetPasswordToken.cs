/*
 * Pairs a password-reset token string with its UTC expiry, both stored exactly as given to the
 * constructor.
 */
using Priberex.DddInfrastructure.Core;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class ResetPasswordToken : ValueObject<ResetPasswordToken>
{
    [JsonInclude]
    public string Token { get; private set; }

    [JsonInclude]
    public DateTime ExpiresUtc { get; private set; }

    /// <summary>
    /// Leaves Token null and ExpiresUtc at DateTime.MinValue.
    /// </summary>
    [Obsolete]
    public ResetPasswordToken()
    {
    }

    public ResetPasswordToken(string token, DateTime expiresUtc)
    {
        Token = token;
        ExpiresUtc = expiresUtc;
    }

}

using System.Security.Cryptography;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Services;

/// <summary>
/// PBKDF2 (SHA-256) with a random salt per value. The HashedString holds
/// "iterations.salt.hash", salt and hash in Base64, so a stored value carries what Validate needs.
/// </summary>
internal class HashingService : IHashingService
{
    private const int Iterazioni = 100_000;
    private const int LunghezzaSalt = 16;
    private const int LunghezzaHash = 32;

    public HashedString Hash(string value)
    {
        var salt = RandomNumberGenerator.GetBytes(LunghezzaSalt);
        var hash = Rfc2898DeriveBytes.Pbkdf2(value, salt, Iterazioni, HashAlgorithmName.SHA256, LunghezzaHash);
        return new HashedString($"{Iterazioni}.{Convert.ToBase64String(salt)}.{Convert.ToBase64String(hash)}");
    }

    /// <summary>
    /// A stored value not in the form written by Hash never validates.
    /// </summary>
    public bool Validate(string value, HashedString hashedValue)
    {
        var parti = (hashedValue?.Hash ?? string.Empty).Split('.');
        if (parti.Length != 3 || !int.TryParse(parti[0], out var iterazioni) || iterazioni <= 0)
        {
            return false;
        }

        try
        {
            var salt = Convert.FromBase64String(parti[1]);
            var atteso = Convert.FromBase64String(parti[2]);
            var hash = Rfc2898DeriveBytes.Pbkdf2(value, salt, iterazioni, HashAlgorithmName.SHA256, atteso.Length);
            return CryptographicOperations.FixedTimeEquals(hash, atteso);
        }
        catch (FormatException)
        {
            return false;
        }
    }
}

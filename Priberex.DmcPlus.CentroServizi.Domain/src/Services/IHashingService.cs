/*
 * Declares hashing of a string into a HashedString and validation of a plain string against one.
 */
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Services;

public interface IHashingService
{
    HashedString Hash(string value);

    bool Validate(string value, HashedString hashedValue);
}

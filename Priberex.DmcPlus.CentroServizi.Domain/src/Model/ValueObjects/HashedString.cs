/*
 * Stores an already computed hash string as given; no hashing or checking happens here.
 */
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class HashedString : ValueObject<HashedString>
{
    [JsonInclude] public string Hash { get; private set; }

    public HashedString(string hash)
    {
        Hash = hash;
    }
}

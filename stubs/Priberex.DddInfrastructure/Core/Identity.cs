// Stand-in for the maker's DDD framework (Priberex.DddInfrastructure): only the members the parts call.
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Priberex.DddInfrastructure.Core;

/// <summary>Identifier of an entity, a wrapped <see cref="Guid"/>; stored in JSON as the Guid text.</summary>
[JsonConverter(typeof(IdentityJsonConverter))]
public sealed class Identity : IEquatable<Identity>, IComparable<Identity>
{
    private Identity(Guid value) => Value = value;

    public Guid Value { get; }

    public static Identity Empty { get; } = new(Guid.Empty);

    public static Identity From(Guid value) => new(value);

    public static Identity NewIdentity() => new(Guid.NewGuid());

    /// <summary>Text that is not a Guid gives <see cref="Empty"/>: the lookup that follows finds nothing.</summary>
    public static Identity Parse(string? value) => Guid.TryParse(value, out var g) ? new Identity(g) : Empty;

    public bool Equals(Identity? other) => other is not null && other.Value == Value;
    public override bool Equals(object? obj) => obj is Identity i && Equals(i);
    public override int GetHashCode() => Value.GetHashCode();
    public int CompareTo(Identity? other) => other is null ? 1 : Value.CompareTo(other.Value);
    public static bool operator ==(Identity? a, Identity? b) => a is null ? b is null : a.Equals(b);
    public static bool operator !=(Identity? a, Identity? b) => !(a == b);
    public override string ToString() => Value.ToString();
}

public sealed class IdentityJsonConverter : JsonConverter<Identity>
{
    public override Identity Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType == JsonTokenType.StartObject)
        {
            Identity result = Identity.Empty;
            while (reader.Read() && reader.TokenType != JsonTokenType.EndObject)
            {
                var name = reader.GetString();
                reader.Read();
                if (string.Equals(name, "Value", StringComparison.OrdinalIgnoreCase))
                    result = Identity.From(reader.GetGuid());
                else
                    reader.Skip();
            }
            return result;
        }
        return Identity.From(reader.GetGuid());
    }

    public override void Write(Utf8JsonWriter writer, Identity value, JsonSerializerOptions options) => writer.WriteStringValue(value.Value);
}

// Stand-in for the maker's DDD framework (Priberex.DddInfrastructure): only the members the parts call.
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Priberex.DddInfrastructure.Core;

/// <summary>
/// Optional value: either <see cref="Just{T}"/> holding a value or <see cref="Nothing{T}"/>.
/// Stored as JSON: Just = {"Value": value}, Nothing = {}.
/// </summary>
[JsonConverter(typeof(MaybeJsonConverterFactory))]
public abstract class Maybe<T> : IEquatable<Maybe<T>>
{
    public static Maybe<T> Nothing => new Nothing<T>();

    public abstract bool IsJust { get; }
    public bool IsNothing => !IsJust;

    [OverloadResolutionPriority(1)]
    public TR Match<TR>(Func<T, TR> just, TR defaultValue) => this is Just<T> j ? just(j.Value) : defaultValue;
    public TR Match<TR>(Func<T, TR> just, Func<TR> nothing) => this is Just<T> j ? just(j.Value) : nothing();
    [OverloadResolutionPriority(1)]
    public Task<TR> MatchAsync<TR>(Func<T, Task<TR>> just, TR nothing) => this is Just<T> j ? just(j.Value) : Task.FromResult(nothing);
    public Task<TR> MatchAsync<TR>(Func<T, Task<TR>> just, Func<TR> nothing) => this is Just<T> j ? just(j.Value) : Task.FromResult(nothing());

    public Maybe<TR> Select<TR>(Func<T, TR> f) => this is Just<T> j ? f(j.Value).ToMaybe() : new Nothing<TR>();
    public Maybe<T> Where(Func<T, bool> predicate) => this is Just<T> j && predicate(j.Value) ? this : new Nothing<T>();

    public Maybe<TR> Bind<TR>(Func<T, Maybe<TR>> f) => this is Just<T> j ? f(j.Value) ?? new Nothing<TR>() : new Nothing<TR>();
    public async Task<Maybe<TR>> BindAsync<TR>(Func<T, Task<Maybe<TR>>> f) => this is Just<T> j ? await f(j.Value) ?? new Nothing<TR>() : new Nothing<TR>();

    [OverloadResolutionPriority(1)]
    public T Else(T fallback) => this is Just<T> j ? j.Value : fallback;
    public Maybe<T> Else(Func<Maybe<T>> fallback) => IsJust ? this : fallback();

    public void IfHasValueDo(Action<T> action) { if (this is Just<T> j) action(j.Value); }
    public Task IfHasValueDoAsync(Func<T, Task> action) => this is Just<T> j ? action(j.Value) : Task.CompletedTask;
    public void IfHasNotValueDo(Action action) { if (!IsJust) action(); }
    public Task IfHasNotValueDoAsync(Func<Task> action) => IsJust ? Task.CompletedTask : action();

    public Task DoAsync(Func<T, Task> just, Func<Task> nothing) => this is Just<T> j ? just(j.Value) : nothing();
    public Task DoAsync(Action<T> just, Func<Task> nothing)
    {
        if (this is Just<T> j) { just(j.Value); return Task.CompletedTask; }
        return nothing();
    }

    public T ForceGetValue() => this is Just<T> j ? j.Value : throw new InvalidOperationException($"Maybe<{typeof(T).Name}> has no value.");

    public bool Equals(Maybe<T>? other) => other is not null && (this, other) switch
    {
        (Just<T> a, Just<T> b) => EqualityComparer<T>.Default.Equals(a.Value, b.Value),
        (Nothing<T>, Nothing<T>) => true,
        _ => false
    };

    public override bool Equals(object? obj) => obj is Maybe<T> m && Equals(m);
    public override int GetHashCode() => this is Just<T> j ? EqualityComparer<T>.Default.GetHashCode(j.Value!) : 0;
    public static bool operator ==(Maybe<T>? a, Maybe<T>? b) => a is null ? b is null : a.Equals(b);
    public static bool operator !=(Maybe<T>? a, Maybe<T>? b) => !(a == b);
    public override string ToString() => this is Just<T> j ? j.Value?.ToString() ?? string.Empty : string.Empty;
}

public sealed class Just<T> : Maybe<T>
{
    public Just(T value) => Value = value;
    public T Value { get; }
    public override bool IsJust => true;
}

public class Nothing<T> : Maybe<T>
{
    public static Nothing<T> Value => new();
    public override bool IsJust => false;
}

public static class Maybe
{
    public static Maybe<T> Nothing<T>() => new Nothing<T>();
}

public static class MaybeExtensions
{
    public static Maybe<T> ToMaybe<T>(this T value) => value is null ? new Nothing<T>() : new Just<T>(value);

    public static Maybe<T> ToMaybe<T>(this T? value) where T : struct => value.HasValue ? new Just<T>(value.Value) : new Nothing<T>();

    public static Maybe<TR> ToMaybe<T, TR>(this T value, Func<T, TR> f) where T : class => value is null ? new Nothing<TR>() : f(value).ToMaybe();

    public static Maybe<TR> ToMaybe<T, TR>(this T? value, Func<T, TR> f) where T : struct => value.HasValue ? f(value.Value).ToMaybe() : new Nothing<TR>();

    public static TR Match<T, TR>(this Maybe<T> maybe, Func<T, TR> just, TR nothing) => maybe.Match(just, nothing);

    public static async Task<Maybe<TR>> CombineAsync<T1, T2, TR>(this Maybe<T1> a, Maybe<T2> b, Func<T1, T2, Task<TR>> f)
        => a is Just<T1> ja && b is Just<T2> jb ? (await f(ja.Value, jb.Value)).ToMaybe() : new Nothing<TR>();

    public static Maybe<T> Unwrap<T>(this Maybe<Maybe<T>> m) => m is Just<Maybe<T>> j ? j.Value ?? new Nothing<T>() : new Nothing<T>();

    public static async Task<Maybe<T>> Unwrap<T>(this Task<Maybe<Maybe<T>>> m) => (await m).Unwrap();

    public static async Task<IEnumerable<TR>> ForEachAsync<T, TR>(this IEnumerable<T> source, Func<T, Task<TR>> f)
    {
        var result = new List<TR>();
        foreach (var item in source)
            result.Add(await f(item));
        return result;
    }
}

/// <summary>JSON for <see cref="Maybe{T}"/>: Just = {"Value": value}, Nothing = {}.</summary>
public sealed class MaybeJsonConverterFactory : JsonConverterFactory
{
    public override bool CanConvert(Type typeToConvert)
        => typeToConvert.IsGenericType && typeToConvert.GetGenericTypeDefinition() is var d
           && (d == typeof(Maybe<>) || d == typeof(Just<>) || d == typeof(Nothing<>));

    public override JsonConverter CreateConverter(Type typeToConvert, JsonSerializerOptions options)
    {
        var t = typeToConvert.GetGenericArguments()[0];
        return (JsonConverter)Activator.CreateInstance(typeof(MaybeJsonConverter<,>).MakeGenericType(typeToConvert, t))!;
    }

    private sealed class MaybeJsonConverter<TMaybe, T> : JsonConverter<TMaybe> where TMaybe : Maybe<T>
    {
        public override TMaybe? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType == JsonTokenType.Null)
                return (TMaybe)(Maybe<T>)new Nothing<T>();
            if (reader.TokenType != JsonTokenType.StartObject)
                throw new JsonException($"Expected an object for Maybe<{typeof(T).Name}>.");
            Maybe<T> result = new Nothing<T>();
            while (reader.Read() && reader.TokenType != JsonTokenType.EndObject)
            {
                var name = reader.GetString();
                reader.Read();
                if (string.Equals(name, "Value", StringComparison.OrdinalIgnoreCase))
                {
                    var value = JsonSerializer.Deserialize<T>(ref reader, options);
                    result = value is null ? new Nothing<T>() : new Just<T>(value);
                }
                else
                    reader.Skip();
            }
            return (TMaybe)result;
        }

        public override void Write(Utf8JsonWriter writer, TMaybe value, JsonSerializerOptions options)
        {
            writer.WriteStartObject();
            if (value is Just<T> j)
            {
                writer.WritePropertyName("Value");
                JsonSerializer.Serialize(writer, j.Value, options);
            }
            writer.WriteEndObject();
        }
    }
}

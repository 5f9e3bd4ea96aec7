// Stand-in for the maker's DDD framework (Priberex.DddInfrastructure): only the members the parts call.
using System.Reflection;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using NodaTime;
using NodaTime.Serialization.SystemTextJson;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DddInfrastructure.EF.PostgreSQL;

/// <summary>
/// Context on PostgreSQL: the model is made of the configurations found in <see cref="ExecutingAssembly"/>,
/// and every <see cref="Identity"/> is stored as a uuid.
/// </summary>
public abstract class PostgreSQLDbContextBase<TContext> : DbContext where TContext : DbContext
{
    protected PostgreSQLDbContextBase(DbContextOptions<TContext> options) : base(options) { }

    public virtual Func<Assembly> ExecutingAssembly => () => GetType().Assembly;

    protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder)
    {
        configurationBuilder.Properties<Identity>().HaveConversion<IdentityToGuidConverter>();
        base.ConfigureConventions(configurationBuilder);
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.ApplyConfigurationsFromAssembly(ExecutingAssembly());
        base.OnModelCreating(modelBuilder);
    }
}

public sealed class IdentityToGuidConverter : ValueConverter<Identity, Guid>
{
    public IdentityToGuidConverter() : base(x => x.Value, x => Identity.From(x)) { }
}

/// <summary>The JSON form of the values stored in jsonb columns (Maybe, Identity, NodaTime, value objects).</summary>
public static class JsonbSerialization
{
    public static JsonSerializerOptions Options { get; } = Configure(new JsonSerializerOptions());

    /// <summary>Adds what the stored JSON needs to the given options.</summary>
    public static JsonSerializerOptions Configure(JsonSerializerOptions options)
    {
        options.ConfigureForNodaTime(DateTimeZoneProviders.Tzdb);
        // Just<T> and Nothing<T> serialized as such (not as Maybe<T>) take the Maybe form too.
        options.Converters.Add(new MaybeJsonConverterFactory());
        return options;
    }

    public static string Serialize<T>(T value) => JsonSerializer.Serialize(value, Options);

    public static T Deserialize<T>(string json) => JsonSerializer.Deserialize<T>(json, Options)!;
}

public static class PropertyBuilderExtensions
{
    /// <summary>Stores the value as JSON in a required jsonb column; two values are equal when their JSON is.</summary>
    public static PropertyBuilder<TProperty> HasJsonbColumnType<TProperty>(this PropertyBuilder<TProperty> builder)
    {
        var converter = new ValueConverter<TProperty, string>(
            v => JsonbSerialization.Serialize(v),
            s => JsonbSerialization.Deserialize<TProperty>(s));
        var comparer = new ValueComparer<TProperty>(
            (a, b) => JsonbSerialization.Serialize(a) == JsonbSerialization.Serialize(b),
            v => JsonbSerialization.Serialize(v).GetHashCode(),
            v => JsonbSerialization.Deserialize<TProperty>(JsonbSerialization.Serialize(v)));
        return builder.HasConversion(converter, comparer).HasColumnType("jsonb").IsRequired();
    }
}

// Stand-in for the maker's DDD framework (Priberex.DddInfrastructure): only the members the parts call.
using System.Reflection;

namespace Priberex.DddInfrastructure.Core;

/// <summary>Value object: equal to another of the same type when the compared public properties are equal.</summary>
public abstract class ValueObject<T> : IEquatable<T> where T : ValueObject<T>
{
    /// <summary>Which public instance properties take part in equality; all by default.</summary>
    protected virtual Func<PropertyInfo, bool> FilterComparisonProperties() => _ => true;

    private IEnumerable<object?> ComparisonValues()
    {
        var filter = FilterComparisonProperties();
        return GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.GetIndexParameters().Length == 0 && filter(p))
            .OrderBy(p => p.Name, StringComparer.Ordinal)
            .Select(p => p.GetValue(this));
    }

    public bool Equals(T? other)
        => other is not null && other.GetType() == GetType()
           && ComparisonValues().SequenceEqual(other.ComparisonValues(), ValueComparer.Instance);

    public override bool Equals(object? obj) => obj is T other && Equals(other);

    public override int GetHashCode()
    {
        var hash = new HashCode();
        foreach (var v in ComparisonValues())
            hash.Add(ValueComparer.Instance.GetHashCode(v!));
        return hash.ToHashCode();
    }

    /// <summary>The compared values, in order: a one-value object reads as its value.</summary>
    public override string ToString() => string.Join(" ", ComparisonValues());

    public static bool operator ==(ValueObject<T>? a, ValueObject<T>? b) => a is null ? b is null : b is T tb && a.Equals(tb);
    public static bool operator !=(ValueObject<T>? a, ValueObject<T>? b) => !(a == b);

    /// <summary>Compares property values, sequences element by element.</summary>
    private sealed class ValueComparer : IEqualityComparer<object?>
    {
        public static readonly ValueComparer Instance = new();

        public new bool Equals(object? x, object? y)
        {
            if (x is null || y is null) return x is null && y is null;
            if (x is not string && x is System.Collections.IEnumerable ex && y is System.Collections.IEnumerable ey)
                return ex.Cast<object?>().SequenceEqual(ey.Cast<object?>(), this);
            return x.Equals(y);
        }

        public int GetHashCode(object? obj)
        {
            if (obj is null) return 0;
            if (obj is not string && obj is System.Collections.IEnumerable e)
                return e.Cast<object?>().Aggregate(17, (h, i) => h * 31 + GetHashCode(i));
            return obj.GetHashCode();
        }
    }
}

/// <summary>Value object around one comparable value.</summary>
public abstract class ComparableValueObject<T> : IComparable, IComparable<ComparableValueObject<T>>, IEquatable<ComparableValueObject<T>>
    where T : struct, IComparable<T>
{
    protected ComparableValueObject() { }

    protected ComparableValueObject(T value) => Value = value;

    [System.Text.Json.Serialization.JsonInclude]
    public T Value { get; private set; }

    public int CompareTo(ComparableValueObject<T>? other) => other is null ? 1 : Value.CompareTo(other.Value);
    public int CompareTo(object? obj) => CompareTo(obj as ComparableValueObject<T>);
    public bool Equals(ComparableValueObject<T>? other) => other is not null && other.GetType() == GetType() && Value.Equals(other.Value);
    public override bool Equals(object? obj) => Equals(obj as ComparableValueObject<T>);
    public override int GetHashCode() => Value.GetHashCode();
    public override string ToString() => Value.ToString() ?? string.Empty;
    public static bool operator ==(ComparableValueObject<T>? a, ComparableValueObject<T>? b) => a is null ? b is null : a.Equals(b);
    public static bool operator !=(ComparableValueObject<T>? a, ComparableValueObject<T>? b) => !(a == b);
    public static bool operator <(ComparableValueObject<T> a, ComparableValueObject<T> b) => a.CompareTo(b) < 0;
    public static bool operator >(ComparableValueObject<T> a, ComparableValueObject<T> b) => a.CompareTo(b) > 0;
    public static bool operator <=(ComparableValueObject<T> a, ComparableValueObject<T> b) => a.CompareTo(b) <= 0;
    public static bool operator >=(ComparableValueObject<T> a, ComparableValueObject<T> b) => a.CompareTo(b) >= 0;
}

public static class ObsoleteMessages
{
    public const string OBSOLETE_PUBLIC_FORMER_ONLY_USED_BY_JSONCONSTRUCTOR =
        "Public only for the JSON deserializer: build the value through its factory methods.";
}

/*
 * Defines a named text macro that stores two strings: the full name of the type it accepts and a
 * Serialize.Linq-serialized expression that turns such an object into text. Builder rewrites a
 * typed lambda into one taking object, so every macro serializes with the same signature. GetValue
 * deserializes the expression, checks the generic type name, then compiles and invokes it.
 * Comparison is limited to Nome, and both translated properties fall back to the raw key when no
 * resource entry exists.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Serialize.Linq.Serializers;
using System.Linq.Expressions;
using System.Reflection;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class Macro : ValueObject<Macro>
{
    [JsonInclude]
    public string Nome { get; private set; }

    [JsonInclude]
    public string Descrizione { get; private set; }

    [JsonInclude]
    public string TypeName { get; private set; }

    [JsonInclude]
    public string ValueExpression { get; private set; }

    [JsonIgnore]
    public string NomeTradotto => Resources.Macro.ResourceManager.GetString(Nome) ?? Nome;
    public string DescrizioneTradotta => Resources.Macro.ResourceManager.GetString(Descrizione) ?? Descrizione;

    [Obsolete]
    public Macro()
    {
        Nome = string.Empty;
        Descrizione = string.Empty;
        TypeName = string.Empty;
        ValueExpression = string.Empty;
    }

    private Macro(string nome, string descrizione, Type type, Expression<Func<object, string>> valueExpression)
    {
        Nome = nome;
        Descrizione = descrizione;
        // The check in GetValue compares full names exactly, so a subclass of Veicolo, or a call
        // with T inferred as object, fails the check.
        TypeName = type.FullName!;
        var serializer = new ExpressionSerializer(new Serialize.Linq.Serializers.JsonSerializer());
        ValueExpression = serializer.SerializeText(valueExpression);
    }

    public string GetValue<T>(T @object)
    {
        ArgumentNullException.ThrowIfNull(@object);

        // The expression is deserialized, and later compiled, on every call with no caching, and
        // the deserialization happens before the type check.
        var valueExpression = (Expression<Func<object, string>>)new ExpressionSerializer(
            new Serialize.Linq.Serializers.JsonSerializer())
            .DeserializeText(ValueExpression)!;

        if (typeof(T).FullName != TypeName)
        {
            throw new ArgumentException($@"Il parametro deve essere di tipo {TypeName}", nameof(@object));
        }

        return valueExpression.Compile()(@object);
    }
    protected override Func<PropertyInfo, bool> FilterComparisonProperties() => (PropertyInfo pi) => pi.Name == nameof(Nome);

    public static Macro Targa => Builder.Build<Veicolo>("TARGA", "Targa veicolo", x => x.Targa.Valore);
    public static Macro LinkMasterCheck => Builder.Build<string>("LINKMASTERCHECK", "Link documento MasterCheck", x => x);

    private static class Builder
    {
        public static Macro Build<T>(string nome, string descrizione, Expression<Func<T, string>> valueExpression)
        {
            return new Macro(nome, descrizione, typeof(T), ConvertExpression(valueExpression));
        }

        private static Expression<Func<object, string>> ConvertExpression<T>(Expression<Func<T, string>> expression)
        {
            // For Targa, the result is equivalent to o => ((Veicolo)o).Targa.Valore, built by
            // invoking the original lambda on the converted argument.
            var argument = Expression.Parameter(typeof(object));

            return Expression.Lambda<Func<object, string>>(Expression.Invoke(expression, Expression.Convert(argument, typeof(T))),
                                                           argument);
        }
    }
}

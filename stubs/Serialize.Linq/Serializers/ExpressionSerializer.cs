// Stand-in for the Serialize.Linq library (no served package): serialises the expression trees
// that Macro.cs builds (lambdas, parameters, member access, conversions, invocations, constants)
// to text and rebuilds them. Other node types throw NotSupportedException.
using System.Linq.Expressions;
using System.Reflection;
using System.Text.Json.Nodes;

namespace Serialize.Linq.Serializers;

/// <summary>
/// Turns an expression tree into a tree of JSON nodes and back, and leaves the text step to the
/// ISerializer passed in. Scrittura walks the tree recursively, storing the node type, the
/// assembly-qualified type and the fields of each kind, and numbers each distinct parameter the
/// first time it meets it. Lettura rebuilds the tree and creates one ParameterExpression per
/// number, so every use in a body is the same instance as the lambda's parameter. Each call gets
/// new walkers, so numbering starts over for each expression.
/// </summary>
public class ExpressionSerializer
{
    private readonly ISerializer serializer;

    public ExpressionSerializer(ISerializer serializer)
    {
        this.serializer = serializer;
    }

    public string SerializeText(Expression expression) =>
        serializer.SerializeText(new Scrittura().Nodo(expression)!);

    public Expression DeserializeText(string text) =>
        new Lettura().Espressione(serializer.DeserializeText(text))!;

    /// <summary>
    /// Expression to nodes. Parameters are numbered, so nameless ones keep their identity.
    /// </summary>
    private sealed class Scrittura
    {
        private readonly Dictionary<ParameterExpression, int> parametri = new();

        public JsonNode? Nodo(Expression? expression)
        {
            if (expression is null)
            {
                return null;
            }

            var nodo = new JsonObject { ["NodeType"] = expression.NodeType.ToString(), ["Type"] = NomeTipo(expression.Type) };
            switch (expression)
            {
                case LambdaExpression lambda:
                    nodo["Parameters"] = new JsonArray(lambda.Parameters.Select(p => Nodo(p)).ToArray());
                    nodo["Body"] = Nodo(lambda.Body);
                    break;
                case ParameterExpression parametro:
                    if (!parametri.TryGetValue(parametro, out var id))
                    {
                        id = parametri.Count;
                        parametri[parametro] = id;
                    }
                    nodo["Id"] = id;
                    nodo["Name"] = parametro.Name;
                    break;
                case MemberExpression membro:
                    nodo["Expression"] = Nodo(membro.Expression);
                    nodo["DeclaringType"] = NomeTipo(membro.Member.DeclaringType!);
                    nodo["Member"] = membro.Member.Name;
                    break;
                case UnaryExpression unaria when unaria.Method is null:
                    nodo["Operand"] = Nodo(unaria.Operand);
                    break;
                case InvocationExpression invocazione:
                    nodo["Expression"] = Nodo(invocazione.Expression);
                    nodo["Arguments"] = new JsonArray(invocazione.Arguments.Select(Nodo).ToArray());
                    break;
                case ConstantExpression costante:
                    nodo["Value"] = System.Text.Json.JsonSerializer.SerializeToNode(costante.Value, costante.Type);
                    break;
                default:
                    throw new NotSupportedException($"Espressione non supportata: {expression.NodeType}");
            }

            return nodo;
        }

        private static string NomeTipo(Type type) => type.AssemblyQualifiedName!;
    }

    /// <summary>
    /// Nodes to expression.
    /// </summary>
    private sealed class Lettura
    {
        private readonly Dictionary<int, ParameterExpression> parametri = new();

        public Expression? Espressione(JsonNode? nodo)
        {
            if (nodo is null)
            {
                return null;
            }

            var nodeType = Enum.Parse<ExpressionType>((string)nodo["NodeType"]!);
            var type = Tipo((string)nodo["Type"]!);
            switch (nodeType)
            {
                case ExpressionType.Lambda:
                    var parameters = nodo["Parameters"]!.AsArray().Select(p => (ParameterExpression)Espressione(p)!).ToList();
                    return Expression.Lambda(type, Espressione(nodo["Body"])!, parameters);
                case ExpressionType.Parameter:
                    var id = (int)nodo["Id"]!;
                    if (!parametri.TryGetValue(id, out var parametro))
                    {
                        parametro = Expression.Parameter(type, (string?)nodo["Name"]);
                        parametri[id] = parametro;
                    }
                    return parametro;
                case ExpressionType.MemberAccess:
                    var declaringType = Tipo((string)nodo["DeclaringType"]!);
                    var member = declaringType.GetMember((string)nodo["Member"]!,
                            MemberTypes.Property | MemberTypes.Field,
                            BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)
                        .Single();
                    return Expression.MakeMemberAccess(Espressione(nodo["Expression"]), member);
                case ExpressionType.Invoke:
                    return Expression.Invoke(Espressione(nodo["Expression"])!, nodo["Arguments"]!.AsArray().Select(a => Espressione(a)!));
                case ExpressionType.Constant:
                    return Expression.Constant(System.Text.Json.JsonSerializer.Deserialize(nodo["Value"], type), type);
                default:
                    if (nodo["Operand"] is { } operand)
                    {
                        return Expression.MakeUnary(nodeType, Espressione(operand)!, type);
                    }
                    throw new NotSupportedException($"Espressione non supportata: {nodeType}");
            }
        }

        /// <summary>
        /// Assemblies are matched by simple name, so a text written by another build of the same
        /// assembly still reads.
        /// </summary>
        private static Type Tipo(string nome) =>
            Type.GetType(nome,
                an => AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == an.Name)
                      ?? Assembly.Load(new AssemblyName(an.Name!)),
                null,
                throwOnError: true)!;
    }
}

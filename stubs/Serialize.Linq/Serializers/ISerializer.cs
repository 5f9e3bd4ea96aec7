// Stand-in for the Serialize.Linq library (no served package): the text format behind
// ExpressionSerializer. Only what Macro.cs calls is here.
using System.Text.Json.Nodes;

namespace Serialize.Linq.Serializers;

/// <summary>
/// Turns the node form of an expression tree into text and back.
/// </summary>
public interface ISerializer
{
    string SerializeText(JsonNode node);

    JsonNode DeserializeText(string text);
}

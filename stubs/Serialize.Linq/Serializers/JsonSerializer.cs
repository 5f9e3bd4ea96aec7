// Stand-in for the Serialize.Linq library (no served package): the JSON text format.
using System.Text.Json.Nodes;

namespace Serialize.Linq.Serializers;

public class JsonSerializer : ISerializer
{
    public string SerializeText(JsonNode node) => node.ToJsonString();

    public JsonNode DeserializeText(string text) =>
        JsonNode.Parse(text) ?? throw new FormatException("Testo dell'espressione vuoto.");
}

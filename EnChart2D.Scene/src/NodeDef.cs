using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace EnChart2D.Scene;

/// <summary>
/// The saved form of one node: its type, its [EnState] fields by name (leading underscores
/// trimmed), its user data tagged with its type, and its children. A canvas node keeps its draw
/// commands in the same form, with the command name as the type.
/// </summary>
public sealed class NodeDef
{
    /// <summary>Full type name and version-less assembly name of the node.</summary>
    public string Type { get; set; } = "";

    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public JsonObject? Props { get; set; }

    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public List<NodeDef>? Children { get; set; }

    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public JsonNode? UserData { get; set; }
}

using System.Text.Json;

namespace EnChart2D.Scene;

/// <summary>
/// Turns a <see cref="LayerDef"/> into JSON and back, with the same options as the field values.
/// </summary>
internal static class SceneSerializer
{
    public static string Serialize(LayerDef def) => JsonSerializer.Serialize(def, EncFieldConverter.Options);

    public static LayerDef Deserialize(string json) =>
        JsonSerializer.Deserialize<LayerDef>(json, EncFieldConverter.Options)
        ?? throw new JsonException("The scene JSON holds no layer definition.");
}

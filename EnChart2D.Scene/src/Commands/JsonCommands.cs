using System.Text.Json.Nodes;

namespace EnChart2D.Scene.Commands;

/// <summary>
/// Writes and reads the values of draw commands kept as <see cref="NodeDef"/> props.
/// </summary>
internal static class JsonCommands
{
    /// <summary>Points as an array of [x, y] pairs.</summary>
    public static JsonArray ToJsonPts(this IEnumerable<PixelPoint> points) =>
        new(points.Select(p => (JsonNode)new JsonArray(p.X, p.Y)).ToArray());

    public static List<PixelPoint> PixPts(this JsonObject props, string key) =>
        props[key]!.AsArray()
            .Select(p => new PixelPoint(p![0]!.GetValue<double>(), p[1]!.GetValue<double>()))
            .ToList();

    public static float F(this JsonObject props, string key) => props[key]!.GetValue<float>();

    public static bool B(this JsonObject props, string key) => props[key]!.GetValue<bool>();
}

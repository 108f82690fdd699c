/*
 * Creates a text label on the graph's layer at a longitude/latitude point. Build sets its font
 * size and centers it both horizontally and vertically. The position, text and size properties
 * pass straight to the native marker and nothing is cached, so ToObjectDef reads every saved value
 * back from the native object. FromObjectDef rebuilds the label from the lon, lat, text and
 * fontSize values.
 */
using System.Text.Json.Nodes;
using Enchart2dSharp.Defines;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Geometries;
using EnChart2D.Scene;
using EnChart2D.Scene.Internal;

namespace EnChart2D.Scene.Nodes.Geometries;

/// <summary>A geographic-anchored text label. Root node.</summary>
public sealed class TextMarkerNode : SceneNode<TextMarker>, IRootNode
{
    public TextMarkerNode(LayerGraph graph, double lon, double lat, string text, double fontSize = 11)
        : base(Build(graph.Layer, lon, lat, text, fontSize), graph) { }

    /// <summary>
    /// Build is static because it runs inside the base constructor call, before this instance
    /// exists.
    /// </summary>
    private static TextMarker Build(MapLayer layer, double lon, double lat, string text, double fontSize)
    {
        var t = new TextMarker(layer, lon, lat, text);
        t.SetFontSize((float)fontSize);
        // The alignment is set only here and is not saved, so every rebuilt marker gets Center and
        // Middle again.
        t.SetTextAlign(TextAlign.Center);
        t.SetTextVerticalAlign(TextVerticalAlign.Middle);
        return t;
    }

    public LonLat LonLat
    {
        get { var p = Native.GetCoordinate(); return new LonLat(p.X, p.Y); }
        set => Native.SetCoordinate(value.Lon, value.Lat);
    }
    public string Text
    {
        get => Native.GetText(null);
        set => Native.SetText(value);
    }
    public double FontSize
    {
        get => Native.GetFontSize();
        // The native size is a float, so a value such as 11.1 is read back as about 11.100000381.
        set => Native.SetFontSize((float)value);
    }

    public override NodeDef ToObjectDef()
    {
        var p = Native.GetCoordinate();
        return new NodeDef
        {
            Type  = "TextMarkerNode",
            Props = new JsonObject
            {
                ["lon"]      = p.X,
                ["lat"]      = p.Y,
                ["text"]     = Native.GetText(null),
                ["fontSize"] = (double)Native.GetFontSize(),
            },
            Paint = Paint,
        };
    }

    /// <summary>
    /// ToObjectDef always writes all four props, so a saved marker can be read back here without
    /// falling back to the default size of 11.
    /// </summary>
    public static SceneNode FromObjectDef(LayerGraph tree, NodeDef def) =>
        new TextMarkerNode(tree, def.Props.D("lon"), def.Props.D("lat"), def.Props.S("text"), def.Props.D("fontSize"));
}

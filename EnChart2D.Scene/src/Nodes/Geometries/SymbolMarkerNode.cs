/*
 * Places a native symbol marker on the graph's layer at a longitude/latitude point, using the
 * image named by a key. The position is read from and written to the native marker's center. The
 * image key is fixed when the node is built. ToObjectDef saves the current center and the key, and
 * FromObjectDef builds a new marker from those saved values.
 */
using System.Text.Json.Nodes;
using Enchart2dSharp.Objects.Geometries;
using EnChart2D.Scene;
using EnChart2D.Scene.Internal;

namespace EnChart2D.Scene.Nodes.Geometries;

/// <summary>A point rendered as a map-image symbol. Root node.</summary>
public sealed class SymbolMarkerNode : SceneNode<SymbolMarker>, IRootNode
{
    private readonly string _imageKey;

    public SymbolMarkerNode(LayerGraph graph, double lon, double lat, string imageKey)
        : base(new SymbolMarker(graph.Layer, lon, lat, imageKey), graph) { _imageKey = imageKey; }

    public LonLat LonLat
    {
        // The native center's X holds the longitude and its Y holds the latitude.
        get { var p = Native.GetCenter(); return new LonLat(p.X, p.Y); }
        set => Native.SetCenter(value.Lon, value.Lat);
    }
    public string ImageKey => _imageKey;

    public override NodeDef ToObjectDef()
    {
        // The center is read at save time, so a move made through the LonLat setter is saved.
        var p = Native.GetCenter();
        return new NodeDef
        {
            Type  = "SymbolMarkerNode",
            Props = new JsonObject { ["lon"] = p.X, ["lat"] = p.Y, ["imageKey"] = _imageKey },
            Paint = Paint,
        };
    }

    public static SceneNode FromObjectDef(LayerGraph tree, NodeDef def) =>
        new SymbolMarkerNode(tree, def.Props.D("lon"), def.Props.D("lat"), def.Props.S("imageKey"));
}

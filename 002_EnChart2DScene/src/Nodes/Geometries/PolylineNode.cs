using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Enchart2dSharp.Objects.Geometries;
using Enchart2dSharp.Objects.Layers;
using EnChart2D.Scene.Utils;
using Point = System.Windows.Point;

namespace EnChart2D.Scene.Nodes.Geometries;

/// <summary>
/// Open path through an ordered list of coordinates; it starts with none.
/// </summary>
public sealed class PolylineNode : SceneNode<Polyline>
{
    public PolylineNode(LayerGraph graph)
        : base(new Polyline(graph.Layer, new List<Point>()), graph)
    {
    }

    [EncField]
    private PaintDef _paint = new();

    [EncField]
    private List<LonLat> _points = [];

    public IReadOnlyList<LonLat> Path
    {
        get => _points;
        set
        {
            // Copied on assignment, so the caller can keep reusing its own list safely.
            _points = value.ToList();
            MarkDirty();
        }
    }
    public PaintDef Paint
    {
        get => _paint;
        set
        {
            _paint = value;
            MarkDirty();
        }
    }

    public override void Update()
    {
        // The full point list is rebuilt and resent on every update, so cost grows with path
        // length.
        Root.SetLine(_points.Select(p => new Point(p.Lon, p.Lat)).ToList());
        ChartUtils.ApplyPaint(Root, _paint);
    }
}

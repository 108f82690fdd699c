using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Enchart2dSharp.Objects.Geometries;
using Enchart2dSharp.Objects.Layers;
using EnChart2D.Scene.Utils;
using Point = System.Windows.Point;

namespace EnChart2D.Scene.Nodes.Geometries;

/// <summary>
/// Closed outline built from a list of coordinates; it starts with none.
/// </summary>
public sealed class PolygonNode : SceneNode<Polygon>
{
    public PolygonNode(LayerGraph graph)
        : base(new Polygon(graph.Layer, new List<System.Windows.Point>()), graph)
    {
    }

    [EncField]
    private PaintDef _paint = new();

    [EncField]
    private List<LonLat> _points = [];

    public IReadOnlyList<LonLat> Shell
    {
        get => _points;
        set
        {
            // A copy is stored, so later changes to the caller's list have no effect; a null value
            // throws here.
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
        // A new list of points is built on every update, with longitude as X and latitude as Y; an
        // empty shell is passed on as is.
        Root.SetPolygon(_points.Select(p => new Point(p.Lon, p.Lat)).ToList());
        ChartUtils.ApplyPaint(Root, _paint);
    }
}

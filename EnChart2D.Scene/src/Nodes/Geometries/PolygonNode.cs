using System.Collections.Generic;
using System.Linq;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Objects.Geographic;
using EnChart2D.Scene.Utils;

namespace EnChart2D.Scene.Nodes.Geometries;

/// <summary>
/// Closed outline built from a list of coordinates; it starts with none.
/// </summary>
public sealed class PolygonNode : SceneNode<EnPolygon>
{
    public PolygonNode(LayerGraph graph)
        : base(new EnPolygon(graph.Layer, new List<EnLonLat>()), graph)
    {
    }

    [EnState]
    private PaintDef _paint = new();

    [EnState]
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

    protected override void Update()
    {
        // A new list of points is built on every update, longitude first; an empty shell is passed
        // on as is.
        Root.SetPolygon(_points.Select(p => new EnLonLat(p.Lon, p.Lat)).ToList());
        ChartUtils.ApplyPaint(Root, _paint);
    }
}

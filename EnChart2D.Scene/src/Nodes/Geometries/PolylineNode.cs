/*
 * Holds an open path of points and its paint for an EnPolyline object. Setting Path or Paint
 * stores the value and calls MarkDirty. Update rebuilds the point list for Root.
 */
using System.Collections.Generic;
using System.Linq;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Objects.Geographic;
using EnChart2D.Scene.Utils;

namespace EnChart2D.Scene.Nodes.Geometries;

public sealed class PolylineNode : SceneNode<EnPolyline>
{
    public PolylineNode(LayerGraph graph)
        : base(new EnPolyline(graph.Layer, new List<EnLonLat>()), graph)
    {
    }

    [EnState]
    private PaintDef _paint = new();

    [EnState]
    private List<LonLat> _points = [];

    /// <summary>
    /// ToList copies the incoming sequence, so later changes to the caller's collection do not
    /// affect this node.
    /// </summary>
    public IReadOnlyList<LonLat> Path
    {
        get => _points;
        set
        {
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
        // Each LonLat is turned into a new EnLonLat in order. A path with zero points produces an
        // empty list.
        Root.SetLine(_points.Select(p => new EnLonLat(p.Lon, p.Lat)).ToList());
        ChartUtils.ApplyPaint(Root, _paint);
    }
}

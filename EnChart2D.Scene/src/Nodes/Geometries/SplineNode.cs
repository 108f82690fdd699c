using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Objects.Geographic;
using EnChart2D.Scene.Nodes.Groups;
using EnChart2D.Scene.Utils;

namespace EnChart2D.Scene.Nodes.Geometries;

/// <summary>
/// Renderable spline whose geographic coordinates are stored as an
/// <see cref="EnStateAttribute"/> list and applied to the native <see cref="EnSpline"/>
/// renderable on each sync pass.
/// </summary>
public sealed class SplineNode : SceneNode<EnSpline>
{
    /// <summary>Paint applied to the native Spline renderable.</summary>
    [EnState]
    private PaintDef _paint = new();

    /// <summary>Geographic waypoints forming the spline path.</summary>
    [EnState]
    private List<LonLat> _points = new();

    /// <summary>
    /// Initialises a Spline node with no path points.
    /// </summary>
    /// <param name="graph">The LayerGraph whose layer hosts the new Spline.</param>
    public SplineNode(LayerGraph graph)
        : base(new EnSpline(graph.Layer, new List<EnLonLat>()), graph) { }

    /// <summary>Geographic waypoints forming the spline path.</summary>
    public IReadOnlyList<LonLat> Path
    {
        // The stored list itself is returned as read-only; casting it back to a list would let
        // callers change it without a dirty mark.
        get => _points;
        // Input is copied with ToList, so later changes to the caller's collection do not reach
        // this node.
        set { _points = value.ToList(); MarkDirty(); }
    }

    /// <summary>Paint applied to the native Spline renderable.</summary>
    public PaintDef Paint
    {
        get => _paint;
        set { _paint = value; MarkDirty(); }
    }

    /// <inheritdoc />
    protected override void Update()
    {
        // Each waypoint becomes an EnLonLat, longitude first; an empty path sends an empty list.
        Root.SetPoints(_points.Select(p => new EnLonLat(p.Lon, p.Lat)).ToList());
        // Paint is applied after the points.
        ChartUtils.ApplyPaint(Root, Paint);
    }
}

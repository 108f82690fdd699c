/*
 * Holds one marker's coordinate and paint in fields. The LonLat setter marks the node dirty, and
 * Update copies both into the drawing object.
 */
using EnChart2D.Scene.Utils;
using Enchart2dSharp.Objects.Geographic;

namespace EnChart2D.Scene.Nodes.Geometries;

/// <summary>
/// Single marker at one coordinate.
/// </summary>
public sealed class PointNode : SceneNode<EnPoint>
{
    /// <summary>
    /// The marker starts at longitude 0, latitude 0 until a coordinate is set and Update runs.
    /// </summary>
    public PointNode(LayerGraph graph)
        : base(new EnPoint(graph.Layer, 0, 0), graph)
    {
    }

    [EnState]
    private double _lon;

    [EnState]
    private double _lat;

    [EnState]
    private PaintDef _paint = new();

    public LonLat LonLat
    {
        get => new(_lon, _lat);
        set
        {
            _lon = value.Lon;
            _lat = value.Lat;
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
        // SetCoordinate takes longitude first, then latitude.
        Root.SetCoordinate(_lon, _lat);
        ChartUtils.ApplyPaint(Root, _paint);
    }
}

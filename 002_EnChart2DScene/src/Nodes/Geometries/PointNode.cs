using EnChart2D.Scene.Utils;
using Geom = Enchart2dSharp.Objects.Geometries;

namespace EnChart2D.Scene.Nodes.Geometries;

/// <summary>
/// Single marker at one coordinate; the alias keeps it apart from System.Windows.Point.
/// </summary>
public sealed class PointNode : SceneNode<Geom.Point>
{
    public PointNode(LayerGraph graph)
        : base(new Geom.Point(graph.Layer, 0, 0), graph)
    {
    }

    [EncField]
    private double _lon;

    [EncField]
    private double _lat;

    [EncField]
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

    public override void Update()
    {
        // SetCoordinate takes longitude first, then latitude.
        Root.SetCoordinate(_lon, _lat);
        ChartUtils.ApplyPaint(Root, _paint);
    }
}

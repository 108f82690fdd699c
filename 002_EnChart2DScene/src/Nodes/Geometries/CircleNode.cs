using Enchart2dSharp.Objects.Geometries;
using Enchart2dSharp.Objects.Layers;
using EnChart2D.Scene.Utils;

namespace EnChart2D.Scene.Nodes.Geometries;

/// <summary>
/// The 64 passed in the constructor is a fixed drawing argument; no property here changes it.
/// </summary>
public sealed class CircleNode : SceneNode<Circle>
{
    public CircleNode(LayerGraph graph)
        : base(new Circle(graph.Layer, 0, 0, 0, 64), graph)
    {
    }

    [EncField]
    private double _lon;

    [EncField]
    private double _lat;

    [EncField]
    private double _radius;

    [EncField]
    private PaintDef _paint = new();

    public LonLat Center
    {
        get => new(_lon, _lat);
        set
        {
            _lon = value.Lon;
            _lat = value.Lat;
            MarkDirty();
        }
    }
    public double Radius
    {
        get => _radius;
        set
        {
            _radius = value;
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

    /// <summary>
    /// Only center, radius and paint are pushed; the 64 from construction stays as it was.
    /// </summary>
    public override void Update()
    {
        Root.SetCenter(_lon, _lat);
        Root.SetRadius(_radius);
        ChartUtils.ApplyPaint(Root, _paint);
    }
}

/*
 * Keeps a circle's centre, radius and paint for an EnCircle object. The setters record values and
 * call MarkDirty, and Update applies them to Root.
 */
using Enchart2dSharp.Objects.Geographic;
using EnChart2D.Scene.Utils;

namespace EnChart2D.Scene.Nodes.Geometries;

public sealed class CircleNode : SceneNode<EnCircle>
{
    /// <summary>
    /// The trailing 64 passed to EnCircle is fixed here, and Update never changes it.
    /// </summary>
    public CircleNode(LayerGraph graph)
        : base(new EnCircle(graph.Layer, 0, 0, 0, 64), graph)
    {
    }

    [EnState]
    private double _lon;

    [EnState]
    private double _lat;

    [EnState]
    private double _radius;

    [EnState]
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
    /// Only the centre, the radius and the paint are pushed, so the value fixed at construction
    /// stays as it was.
    /// </summary>
    protected override void Update()
    {
        Root.SetCenter(_lon, _lat);
        Root.SetRadius(_radius);
        ChartUtils.ApplyPaint(Root, _paint);
    }
}

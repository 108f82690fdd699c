/*
 * Holds the settings for an arc wrapped around an EnArc object: a centre, a radius, a start
 * bearing, a sweep angle and paint. Each property setter stores its value in private fields and
 * calls MarkDirty, but leaves Root alone. Update then copies every field onto Root in one pass, so
 * Root changes only when Update runs.
 */
using Enchart2dSharp.Objects.Geographic;
using EnChart2D.Scene.Utils;

namespace EnChart2D.Scene.Nodes.Geometries;

public sealed class ArcNode : SceneNode<EnArc>
{
    /// <summary>
    /// The wrapped EnArc is created with all numeric arguments zero, and the fields also start at
    /// zero, so both agree until a setter runs.
    /// </summary>
    public ArcNode(LayerGraph graph)
        : base(new EnArc(graph.Layer, 0, 0, 0, 0, 0), graph)
    {
    }

    [EnState]
    private double _lon;

    [EnState]
    private double _lat;

    [EnState]
    private double _radius;

    [EnState]
    private double _startBearing;

    [EnState]
    private double _sweepAngle;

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
    public double StartBearing
    {
        get => _startBearing;
        set
        {
            _startBearing = value;
            MarkDirty();
        }
    }
    public double SweepAngle
    {
        get => _sweepAngle;
        set
        {
            _sweepAngle = value;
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
    /// Pushes all five geometric values and then the paint, whether or not each one changed since
    /// the last call.
    /// </summary>
    protected override void Update()
    {
        Root.SetCenter(_lon, _lat);
        Root.SetRadius(_radius);
        Root.SetStartBearing(_startBearing);
        Root.SetSweepAngle(_sweepAngle);
        ChartUtils.ApplyPaint(Root, _paint);
    }
}

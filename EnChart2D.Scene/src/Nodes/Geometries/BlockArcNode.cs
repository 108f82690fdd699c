/*
 * Describes a ring segment around an EnBlockArc object: a centre, outer and inner radii, a start
 * bearing, a sweep angle and paint. The properties only store values and call MarkDirty. Update
 * transfers them all to Root. Neither radius setter compares the two radii, so any pair of values
 * reaches Root exactly as it was set, including an inner radius that is larger than the outer one.
 */
using Enchart2dSharp.Objects.Geographic;
using EnChart2D.Scene.Utils;

namespace EnChart2D.Scene.Nodes.Geometries;

public sealed class BlockArcNode : SceneNode<EnBlockArc>
{
    /// <summary>
    /// All six numeric constructor arguments are zero, which lines up with the default values of
    /// the six numeric fields.
    /// </summary>
    public BlockArcNode(LayerGraph graph)
        : base(new EnBlockArc(graph.Layer, 0, 0, 0, 0, 0, 0), graph)
    {
    }

    [EnState]
    private double _lon;

    [EnState]
    private double _lat;

    [EnState]
    private double _outerRadius;

    [EnState]
    private double _innerRadius;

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
    public double OuterRadius
    {
        get => _outerRadius;
        set
        {
            _outerRadius = value;
            MarkDirty();
        }
    }
    public double InnerRadius
    {
        get => _innerRadius;
        set
        {
            _innerRadius = value;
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
    /// Each value is sent in full on every update: the centre, both radii, the bearing, the sweep,
    /// then the paint last.
    /// </summary>
    protected override void Update()
    {
        Root.SetCenter(_lon, _lat);
        Root.SetOuterRadius(_outerRadius);
        Root.SetInnerRadius(_innerRadius);
        Root.SetStartBearing(_startBearing);
        Root.SetSweepAngle(_sweepAngle);
        ChartUtils.ApplyPaint(Root, _paint);
    }
}

/*
 * Keeps a pie wedge's center, radius, bearing, sweep and paint in plain fields, and copies them
 * into its drawing object only when Update runs. Each setter overwrites its own field and calls
 * MarkDirty, with no checks or wrapping of values. Update then pushes every stored value, not just
 * the changed ones.
 */
using Enchart2dSharp.Objects.Geographic;
using EnChart2D.Scene.Utils;

namespace EnChart2D.Scene.Nodes.Geometries;

/// <summary>
/// Filled wedge from the center, given by radius, start bearing and sweep.
/// </summary>
public sealed class PieNode : SceneNode<EnPie>
{
    /// <summary>
    /// The wedge is constructed with all-zero values, so until Update runs it has zero radius at
    /// longitude 0, latitude 0.
    /// </summary>
    public PieNode(LayerGraph graph)
        : base(new EnPie(graph.Layer, 0, 0, 0, 0, 0), graph)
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
        // Longitude and latitude are stored separately, and the getter builds a new LonLat from
        // them on each read.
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
            // No range is enforced, so a negative sweep or one over 360 is passed on unchanged.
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
    /// Same order of steps as the arc node: center, radius, angles, then paint.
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

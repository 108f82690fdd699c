using System.Diagnostics.CodeAnalysis;
using Enchart2dSharp.Objects.Relative;
using EnChart2D.Scene.Nodes.Groups;
using EnChart2D.Scene.Utils;

namespace EnChart2D.Scene.Nodes.Geometries;

/// <summary>
/// Sector whose center is anchored relative to a pivot node, extending outward
/// by <c>Radius</c> from <c>StartBearing</c> to <c>StartBearing+SweepAngle</c>.
/// </summary>
public sealed class RelativeArcNode : SceneNode<EnRelativeArc>
{
    /// <summary>Bearing of the sector center in degrees relative to the pivot yaw.</summary>
    [EnState]
    private double _bearing;

    /// <summary>Distance of the sector center from the pivot in metres.</summary>
    [EnState]
    private double _distance;

    /// <summary>Outer radius of the sector in metres.</summary>
    [EnState]
    private double _radius;

    /// <summary>Bearing of the first edge of the sector in degrees relative to the pivot yaw.</summary>
    [EnState]
    private double _startBearing;

    /// <summary>Angular extent of the sector in degrees.</summary>
    [EnState]
    private double _sweepAngle;

    /// <summary>Paint applied to the native EnRelativeArc renderable.</summary>
    [EnState]
    private PaintDef _paint = new();

    /// <summary>
    /// Initialises a Relative Arc node beneath a pivot container.
    /// </summary>
    /// <param name="parent">Pivot group providing the coordinate origin.</param>
    public RelativeArcNode(PivotNode parent)
        : base(new EnRelativeArc(parent.Root, 0, 0, 0, 0, 0), parent) { }

    /// <summary>
    /// Initialises a Relative Arc node beneath a relative-pivot container.
    /// </summary>
    /// <param name="parent">Relative-pivot group providing the coordinate origin.</param>
    public RelativeArcNode(RelativePivotNode parent)
        : base(new EnRelativeArc(parent.Root, 0, 0, 0, 0, 0), parent) { }

    /// <summary>
    /// Initialises a Relative Arc node beneath a pivot annotation container.
    /// </summary>
    /// <param name="parent">Pivot annotation group providing the coordinate origin.</param>
    public RelativeArcNode(PivotAnnotationNode parent)
        : base(new EnRelativeArc(parent.Root, 0, 0, 0, 0, 0), parent) { }

    /// <summary>Bearing and distance of the sector center, resolved from the pivot on each frame.</summary>
    public BearingDistance BearingDistance
    {
        // Rebuilt from the two stored fields on every read, so changing the returned value does
        // not touch this node; assign the property to move the center.
        get => new(_bearing, _distance);
        // Both fields are written before MarkDirty, so the next sync pass sees the bearing and
        // distance together.
        set { _bearing = value.Bearing; _distance = value.Distance; MarkDirty(); }
    }

    /// <summary>Outer radius of the sector in metres.</summary>
    public double Radius
    {
        get => _radius;
        // No range check is done here; a zero or negative radius is forwarded to the renderable as
        // given.
        set { _radius = value; MarkDirty(); }
    }

    /// <summary>Bearing of the first edge of the sector in degrees relative to the pivot yaw.</summary>
    public double StartBearing
    {
        get => _startBearing;
        set { _startBearing = value; MarkDirty(); }
    }

    /// <summary>Angular extent of the sector in degrees.</summary>
    public double SweepAngle
    {
        get => _sweepAngle;
        // Stored as given; whether a negative or over-360 sweep is allowed is left to the
        // renderable.
        set { _sweepAngle = value; MarkDirty(); }
    }

    /// <summary>Paint applied to the native EnRelativeArc renderable.</summary>
    public PaintDef Paint
    {
        get => _paint;
        set { _paint = value; MarkDirty(); }
    }

    /// <inheritdoc />
    protected override void Update()
    {
        // Bearing and distance are passed straight through as the center; the renderable resolves
        // them against the pivot it was created under.
        Root.SetCenter(_bearing, _distance);
        Root.SetRadius(_radius);
        // Start bearing and sweep are pushed as separate values on every pass, so a sweep of 90
        // from a start of 30 covers 30 to 120 degrees.
        Root.SetStartBearing(_startBearing);
        Root.SetSweepAngle(_sweepAngle);
        // Paint is applied last, after the geometry, on every pass, including when only the shape
        // changed.
        ChartUtils.ApplyPaint(Root, Paint);
    }
}

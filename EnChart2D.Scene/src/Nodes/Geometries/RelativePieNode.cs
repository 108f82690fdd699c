using System.Diagnostics.CodeAnalysis;
using Enchart2dSharp.Objects.Relative;
using EnChart2D.Scene.Nodes.Groups;
using EnChart2D.Scene.Utils;

namespace EnChart2D.Scene.Nodes.Geometries;

/// <summary>
/// Pie slice whose center is anchored relative to a pivot node, extending radially
/// from the center between <c>StartBearing</c> and <c>StartBearing+SweepAngle</c>.
/// </summary>
public sealed class RelativePieNode : SceneNode<EnRelativePie>
{
    /// <summary>Bearing of the slice center in degrees relative to the pivot yaw.</summary>
    [EnState]
    private double _bearing;

    /// <summary>Distance of the slice center from the pivot in metres.</summary>
    [EnState]
    private double _distance;

    /// <summary>Radius of the slice in metres.</summary>
    [EnState]
    private double _radius;

    /// <summary>Bearing of the first edge of the slice in degrees relative to the pivot yaw.</summary>
    [EnState]
    private double _startBearing;

    /// <summary>Angular extent of the slice in degrees.</summary>
    [EnState]
    private double _sweepAngle;

    /// <summary>Paint applied to the native EnRelativePie renderable.</summary>
    [EnState]
    private PaintDef _paint = new();

    /// <summary>
    /// Initialises a Relative Pie node beneath a pivot container.
    /// </summary>
    /// <param name="parent">Pivot group providing the coordinate origin.</param>
    public RelativePieNode(PivotNode parent)
        : base(new EnRelativePie(parent.Root, 0, 0, 0, 0, 0), parent) { }

    /// <summary>
    /// Initialises a Relative Pie node beneath a relative-pivot container.
    /// </summary>
    /// <param name="parent">Relative-pivot group providing the coordinate origin.</param>
    public RelativePieNode(RelativePivotNode parent)
        : base(new EnRelativePie(parent.Root, 0, 0, 0, 0, 0), parent) { }

    /// <summary>
    /// Initialises a Relative Pie node beneath a pivot annotation container.
    /// </summary>
    /// <param name="parent">Pivot annotation group providing the coordinate origin.</param>
    public RelativePieNode(PivotAnnotationNode parent)
        : base(new EnRelativePie(parent.Root, 0, 0, 0, 0, 0), parent) { }

    /// <summary>Bearing and distance of the slice center, resolved from the pivot on each frame.</summary>
    public BearingDistance BearingDistance
    {
        // Returns a new value built from the stored fields; assign the property to make a change.
        get => new(_bearing, _distance);
        set { _bearing = value.Bearing; _distance = value.Distance; MarkDirty(); }
    }

    /// <summary>Radius of the slice in metres.</summary>
    public double Radius
    {
        get => _radius;
        set { _radius = value; MarkDirty(); }
    }

    /// <summary>Bearing of the first edge of the slice in degrees relative to the pivot yaw.</summary>
    public double StartBearing
    {
        get => _startBearing;
        // Stored as given, with no wrapping into 0 to 360.
        set { _startBearing = value; MarkDirty(); }
    }

    /// <summary>Angular extent of the slice in degrees.</summary>
    public double SweepAngle
    {
        get => _sweepAngle;
        // No clamping is done here; the sign and size of the sweep pass straight to the
        // renderable.
        set { _sweepAngle = value; MarkDirty(); }
    }

    /// <summary>Paint applied to the native EnRelativePie renderable.</summary>
    public PaintDef Paint
    {
        get => _paint;
        set { _paint = value; MarkDirty(); }
    }

    /// <inheritdoc />
    protected override void Update()
    {
        // The slice center is relative to the pivot; the slice edges run out from this point by
        // the radius.
        Root.SetCenter(_bearing, _distance);
        Root.SetRadius(_radius);
        // The start edge and the sweep are sent separately, so a start of 350 with a sweep of 20
        // covers 350 through 10 degrees.
        Root.SetStartBearing(_startBearing);
        Root.SetSweepAngle(_sweepAngle);
        // Paint is applied after every geometry setter.
        ChartUtils.ApplyPaint(Root, Paint);
    }
}

using System.Diagnostics.CodeAnalysis;
using Enchart2dSharp.Objects.Relative;
using EnChart2D.Scene.Nodes.Groups;
using EnChart2D.Scene.Utils;

namespace EnChart2D.Scene.Nodes.Geometries;

/// <summary>
/// Circle whose center is anchored relative to a pivot node via Bearing and Distance.
/// The center moves with the parent on every sync pass.
/// </summary>
public sealed class RelativeCircleNode : SceneNode<EnRelativeCircle>
{
    /// <summary>Bearing of the circle center in degrees relative to the pivot yaw.</summary>
    [EnState]
    private double _bearing;

    /// <summary>Distance of the circle center from the pivot in metres.</summary>
    [EnState]
    private double _distance;

    /// <summary>Radius of the circle in metres.</summary>
    [EnState]
    private double _radius;

    /// <summary>Paint applied to the native EnRelativeCircle renderable.</summary>
    [EnState]
    private PaintDef _paint = new();

    /// <summary>
    /// Initialises a Relative Circle node beneath a pivot container.
    /// </summary>
    /// <param name="parent">Pivot group providing the coordinate origin.</param>
    public RelativeCircleNode(PivotNode parent)
        : base(new EnRelativeCircle(parent.Root, 0, 0, 0, 64), parent) { }

    /// <summary>
    /// Initialises a Relative Circle node beneath a relative-pivot container.
    /// </summary>
    /// <param name="parent">Relative-pivot group providing the coordinate origin.</param>
    public RelativeCircleNode(RelativePivotNode parent)
        : base(new EnRelativeCircle(parent.Root, 0, 0, 0, 64), parent) { }

    /// <summary>
    /// Initialises a Relative Circle node beneath a pivot annotation container.
    /// </summary>
    /// <param name="parent">Pivot annotation group providing the coordinate origin.</param>
    public RelativeCircleNode(PivotAnnotationNode parent)
        : base(new EnRelativeCircle(parent.Root, 0, 0, 0, 64), parent) { }

    /// <summary>Bearing and distance of the circle center, resolved from the pivot on each frame.</summary>
    public BearingDistance BearingDistance
    {
        // Each read returns a fresh value, so editing it does not affect the node until it is
        // assigned back.
        get => new(_bearing, _distance);
        set { _bearing = value.Bearing; _distance = value.Distance; MarkDirty(); }
    }

    /// <summary>Radius of the circle in metres.</summary>
    public double Radius
    {
        get => _radius;
        // Any change, even to the same value, marks the node dirty and causes a full resync.
        set { _radius = value; MarkDirty(); }
    }

    /// <summary>Paint applied to the native EnRelativeCircle renderable.</summary>
    public PaintDef Paint
    {
        get => _paint;
        set { _paint = value; MarkDirty(); }
    }

    /// <inheritdoc />
    protected override void Update()
    {
        // The center is always given relative to the pivot that owns the renderable, never as a
        // geographic coordinate.
        Root.SetCenter(_bearing, _distance);
        // The radius is forwarded as stored, without clamping; zero gives a degenerate circle.
        Root.SetRadius(_radius);
        ChartUtils.ApplyPaint(Root, Paint);
    }
}

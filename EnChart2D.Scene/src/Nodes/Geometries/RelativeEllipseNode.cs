using System.Diagnostics.CodeAnalysis;
using Enchart2dSharp.Objects.Relative;
using EnChart2D.Scene.Nodes.Groups;
using EnChart2D.Scene.Utils;

namespace EnChart2D.Scene.Nodes.Geometries;

/// <summary>
/// Ellipse whose center is anchored relative to a pivot node via Bearing and Distance.
/// The center moves with the pivot, and <c>Rotation</c> sets the ellipse orientation.
/// </summary>
public sealed class RelativeEllipseNode : SceneNode<EnRelativeEllipse>
{
    /// <summary>Bearing of the ellipse center in degrees relative to the pivot yaw.</summary>
    [EnState]
    private double _bearing;

    /// <summary>Distance of the ellipse center from the pivot in metres.</summary>
    [EnState]
    private double _distance;

    /// <summary>Width of the ellipse in metres.</summary>
    [EnState]
    private double _width;

    /// <summary>Height of the ellipse in metres.</summary>
    [EnState]
    private double _height;

    /// <summary>Rotation of the ellipse in degrees.</summary>
    [EnState]
    private double _rotation;

    /// <summary>Paint applied to the native EnRelativeEllipse renderable.</summary>
    [EnState]
    private PaintDef _paint = new();

    /// <summary>
    /// Initialises a Relative Ellipse node beneath a pivot container.
    /// </summary>
    /// <param name="parent">Pivot group providing the coordinate origin.</param>
    public RelativeEllipseNode(PivotNode parent)
        : base(new EnRelativeEllipse(parent.Root, 0, 0, 0, 0, 0, 64), parent) { }

    /// <summary>
    /// Initialises a Relative Ellipse node beneath a relative-pivot container.
    /// </summary>
    /// <param name="parent">Relative-pivot group providing the coordinate origin.</param>
    public RelativeEllipseNode(RelativePivotNode parent)
        : base(new EnRelativeEllipse(parent.Root, 0, 0, 0, 0, 0, 64), parent) { }

    /// <summary>
    /// Initialises a Relative Ellipse node beneath a pivot annotation container.
    /// </summary>
    /// <param name="parent">Pivot annotation group providing the coordinate origin.</param>
    public RelativeEllipseNode(PivotAnnotationNode parent)
        : base(new EnRelativeEllipse(parent.Root, 0, 0, 0, 0, 0, 64), parent) { }

    /// <summary>Bearing and distance of the ellipse center, resolved from the pivot on each frame.</summary>
    public BearingDistance BearingDistance
    {
        // Rebuilt from the stored fields, so changes to the returned value are not written back.
        get => new(_bearing, _distance);
        set { _bearing = value.Bearing; _distance = value.Distance; MarkDirty(); }
    }

    /// <summary>Horizontal axis of the ellipse in metres.</summary>
    public double Width
    {
        get => _width;
        // Width and height are stored separately and are not checked against each other or against
        // zero.
        set { _width = value; MarkDirty(); }
    }

    /// <summary>Vertical axis of the ellipse in metres.</summary>
    public double Height
    {
        get => _height;
        set { _height = value; MarkDirty(); }
    }

    /// <summary>Rotation of the ellipse in degrees.</summary>
    public double Rotation
    {
        get => _rotation;
        // Stored in degrees as given, without wrapping, so a value like 450 reaches the renderable
        // unchanged.
        set { _rotation = value; MarkDirty(); }
    }

    /// <summary>Paint applied to the native EnRelativeEllipse renderable.</summary>
    public PaintDef Paint
    {
        get => _paint;
        set { _paint = value; MarkDirty(); }
    }

    /// <inheritdoc />
    protected override void Update()
    {
        // The center is placed first so that the size and rotation below apply about that point.
        Root.SetCenter(_bearing, _distance);
        Root.SetWidth(_width);
        Root.SetHeight(_height);
        // Rotation is applied after width and height; all three are resent on every pass whether
        // or not they changed.
        Root.SetRotation(_rotation);
        // Paint is applied last, after all the geometry.
        ChartUtils.ApplyPaint(Root, Paint);
    }
}

using System.Diagnostics.CodeAnalysis;
using Enchart2dSharp.Objects.Relative;
using EnChart2D.Scene.Nodes.Groups;
using EnChart2D.Scene.Utils;

namespace EnChart2D.Scene.Nodes.Geometries;

/// <summary>
/// Rectangle whose center is anchored relative to a pivot node via Bearing and Distance.
/// The center moves with the pivot on every sync pass.
/// </summary>
public sealed class RelativeRectangleNode : SceneNode<EnRelativeRectangle>
{
    /// <summary>Bearing of the rectangle center in degrees relative to the pivot yaw.</summary>
    [EnState]
    private double _bearing;

    /// <summary>Distance of the rectangle center from the pivot in metres.</summary>
    [EnState]
    private double _distance;

    /// <summary>Width of the rectangle in metres.</summary>
    [EnState]
    private double _width;

    /// <summary>Height of the rectangle in metres.</summary>
    [EnState]
    private double _height;

    /// <summary>Paint applied to the native EnRelativeRectangle renderable.</summary>
    [EnState]
    private PaintDef _paint = new();

    /// <summary>
    /// Initialises a Relative Rectangle node beneath a pivot container.
    /// </summary>
    /// <param name="parent">Pivot group providing the coordinate origin.</param>
    public RelativeRectangleNode(PivotNode parent)
        : base(new EnRelativeRectangle(parent.Root, 0, 0, 0, 0), parent) { }

    /// <summary>
    /// Initialises a Relative Rectangle node beneath a relative-pivot container.
    /// </summary>
    /// <param name="parent">Relative-pivot group providing the coordinate origin.</param>
    public RelativeRectangleNode(RelativePivotNode parent)
        : base(new EnRelativeRectangle(parent.Root, 0, 0, 0, 0), parent) { }

    /// <summary>
    /// Initialises a Relative Rectangle node beneath a pivot annotation container.
    /// </summary>
    /// <param name="parent">Pivot annotation group providing the coordinate origin.</param>
    public RelativeRectangleNode(PivotAnnotationNode parent)
        : base(new EnRelativeRectangle(parent.Root, 0, 0, 0, 0), parent) { }

    /// <summary>Bearing and distance of the rectangle center, resolved from the pivot on each frame.</summary>
    public BearingDistance BearingDistance
    {
        // Returns a fresh pair each time, so it must be assigned back to move the center.
        get => new(_bearing, _distance);
        set { _bearing = value.Bearing; _distance = value.Distance; MarkDirty(); }
    }

    /// <summary>Width of the rectangle in metres.</summary>
    public double Width
    {
        get => _width;
        set { _width = value; MarkDirty(); }
    }

    /// <summary>Height of the rectangle in metres.</summary>
    public double Height
    {
        get => _height;
        // Any assignment marks the node dirty, even one that does not change the value.
        set { _height = value; MarkDirty(); }
    }

    /// <summary>Paint applied to the native EnRelativeRectangle renderable.</summary>
    public PaintDef Paint
    {
        get => _paint;
        set { _paint = value; MarkDirty(); }
    }

    /// <inheritdoc />
    protected override void Update()
    {
        // The rectangle is placed by its center, so the width and height set below extend evenly
        // on both sides.
        Root.SetCenter(_bearing, _distance);
        Root.SetWidth(_width);
        // Height follows width on every pass; neither is checked for zero or a negative value.
        Root.SetHeight(_height);
        // Paint is applied last, after the size is set.
        ChartUtils.ApplyPaint(Root, Paint);
    }
}

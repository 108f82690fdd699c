using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Enchart2dSharp.Objects.Geometries;
using EnChart2D.Scene.Nodes.Groups;
using EnChart2D.Scene.Utils;

namespace EnChart2D.Scene.Nodes.Geometries;

/// <summary>
/// Line whose endpoints are anchored relative to a pivot node by bearing and distance,
/// applied on each sync pass.
/// </summary>
public sealed class RelativeLineNode : SceneNode<Line>
{
    /// <summary>Start of the line in polar form.</summary>
    [EncField]
    private double _startBearing;

    /// <summary>
    /// Belongs with the start bearing; the start point is always read and written as a single pair.
    /// </summary>
    [EncField]
    private double _startDistance;

    /// <summary>End of the line in polar form.</summary>
    [EncField]
    private double _endBearing;

    [EncField]
    private double _endDistance;

    [EncField]
    private PaintDef _paint = new();

    /// <summary>
    /// Initialises a Relative Line node beneath a plain pivot container.
    /// </summary>
    /// <param name="parent">Pivot group providing the coordinate origin.</param>
    public RelativeLineNode(PivotNode parent)
        : base(new Line(parent.Root, new Point(0, 0), new Point(0, 0)), parent) { }

    /// <summary>
    /// Initialises a Relative Line node beneath a relative-pivot container.
    /// </summary>
    /// <param name="parent">Relative-pivot group providing the coordinate origin.</param>
    public RelativeLineNode(RelativePivotNode parent)
        : base(new Line(parent.Root, new Point(0, 0), new Point(0, 0)), parent) { }

    /// <summary>
    /// Initialises a Relative Line node beneath a pivot annotation container.
    /// </summary>
    /// <param name="parent">Pivot annotation group providing the coordinate origin.</param>
    public RelativeLineNode(PivotAnnotationNode parent)
        : base(new Line(parent.Root, new Point(0, 0), new Point(0, 0)), parent) { }

    /// <summary>Bearing and Distance of the line start, resolved from the pivot on each frame.</summary>
    public BearingDistance Start
    {
        get => new(_startBearing, _startDistance);
        // Both start fields change before the dirty mark, so a sync pass never sees only half of
        // the new point.
        set { _startBearing = value.Bearing; _startDistance = value.Distance; MarkDirty(); }
    }

    /// <summary>Bearing and Distance of the line end, resolved from the pivot on each frame.</summary>
    public BearingDistance End
    {
        get => new(_endBearing, _endDistance);
        // Setting End does not affect Start; each endpoint is resolved against the pivot on its
        // own.
        set { _endBearing = value.Bearing; _endDistance = value.Distance; MarkDirty(); }
    }

    /// <summary>Paint applied to the native Line renderable.</summary>
    public PaintDef Paint
    {
        get => _paint;
        set { _paint = value; MarkDirty(); }
    }

    /// <inheritdoc />
    public override void Update()
    {
        // Bearing goes into X and distance into Y of the Point; the Line renderable reads each
        // endpoint in that order.
        Root.SetStart(new Point(_startBearing, _startDistance));
        Root.SetEnd(new Point(_endBearing, _endDistance));
        // Paint is applied after both endpoints on every pass.
        ChartUtils.ApplyPaint(Root, Paint);
    }
}

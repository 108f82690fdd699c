using System.Diagnostics.CodeAnalysis;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Objects.Relative;
using EnChart2D.Scene.Nodes.Groups;
using EnChart2D.Scene.Utils;

namespace EnChart2D.Scene.Nodes.Geometries;

/// <summary>
/// Line whose endpoints are anchored relative to a pivot node by bearing and distance,
/// applied on each sync pass.
/// </summary>
public sealed class RelativeLineNode : SceneNode<EnRelativeLine>
{
    /// <summary>Start of the line in polar form.</summary>
    [EnState]
    private double _startBearing;

    /// <summary>
    /// Belongs with the start bearing; the start point is always read and written as a single pair.
    /// </summary>
    [EnState]
    private double _startDistance;

    /// <summary>End of the line in polar form.</summary>
    [EnState]
    private double _endBearing;

    [EnState]
    private double _endDistance;

    [EnState]
    private PaintDef _paint = new();

    /// <summary>
    /// Initialises a Relative Line node beneath a plain pivot container.
    /// </summary>
    /// <param name="parent">Pivot group providing the coordinate origin.</param>
    public RelativeLineNode(PivotNode parent)
        : base(new EnRelativeLine(parent.Root, new EnBearingDistance(0, 0), new EnBearingDistance(0, 0)), parent) { }

    /// <summary>
    /// Initialises a Relative Line node beneath a relative-pivot container.
    /// </summary>
    /// <param name="parent">Relative-pivot group providing the coordinate origin.</param>
    public RelativeLineNode(RelativePivotNode parent)
        : base(new EnRelativeLine(parent.Root, new EnBearingDistance(0, 0), new EnBearingDistance(0, 0)), parent) { }

    /// <summary>
    /// Initialises a Relative Line node beneath a pivot annotation container.
    /// </summary>
    /// <param name="parent">Pivot annotation group providing the coordinate origin.</param>
    public RelativeLineNode(PivotAnnotationNode parent)
        : base(new EnRelativeLine(parent.Root, new EnBearingDistance(0, 0), new EnBearingDistance(0, 0)), parent) { }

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

    /// <summary>Paint applied to the native EnRelativeLine renderable.</summary>
    public PaintDef Paint
    {
        get => _paint;
        set { _paint = value; MarkDirty(); }
    }

    /// <inheritdoc />
    protected override void Update()
    {
        // Bearing goes first and distance second; the Line renderable reads each endpoint in that
        // order.
        Root.SetStart(new EnBearingDistance(_startBearing, _startDistance));
        Root.SetEnd(new EnBearingDistance(_endBearing, _endDistance));
        // Paint is applied after both endpoints on every pass.
        ChartUtils.ApplyPaint(Root, Paint);
    }
}

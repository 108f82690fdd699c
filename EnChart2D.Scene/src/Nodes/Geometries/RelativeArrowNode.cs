using System.Diagnostics.CodeAnalysis;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Objects.Relative;
using EnChart2D.Scene.Nodes.Groups;
using EnChart2D.Scene.Utils;

namespace EnChart2D.Scene.Nodes.Geometries;

/// <summary>
/// Arrow whose endpoints are anchored relative to a pivot node by bearing and distance,
/// applied on each sync pass.
/// </summary>
public sealed class RelativeArrowNode : SceneNode<EnRelativeArrow>
{
    /// <summary>Start of the arrow in polar form.</summary>
    [EnState]
    private double _startBearing;

    /// <summary>
    /// Pairs with the start bearing above; the Start property always reads and writes both
    /// together.
    /// </summary>
    [EnState]
    private double _startDistance;

    /// <summary>End of the arrow in polar form.</summary>
    [EnState]
    private double _endBearing;

    [EnState]
    private double _endDistance;

    /// <summary>
    /// Head width, head height and stem thickness are stored as double but narrowed to float when
    /// applied.
    /// </summary>
    [EnState]
    private double _headWidth;

    [EnState]
    private double _headHeight;

    [EnState]
    private double _stemThick;

    [EnState]
    private PaintDef _paint = new();

    /// <summary>
    /// Initialises a Relative Arrow node beneath a pivot container.
    /// </summary>
    public RelativeArrowNode(PivotNode parent)
        : base(new EnRelativeArrow(parent.Root, new EnBearingDistance(0, 0), new EnBearingDistance(0, 0)), parent) { }

    /// <summary>
    /// Initialises a Relative Arrow node beneath a relative-pivot container.
    /// </summary>
    public RelativeArrowNode(RelativePivotNode parent)
        : base(new EnRelativeArrow(parent.Root, new EnBearingDistance(0, 0), new EnBearingDistance(0, 0)), parent) { }

    /// <summary>
    /// Initialises a Relative Arrow node beneath a pivot annotation container.
    /// </summary>
    public RelativeArrowNode(PivotAnnotationNode parent)
        : base(new EnRelativeArrow(parent.Root, new EnBearingDistance(0, 0), new EnBearingDistance(0, 0)), parent) { }

    /// <summary>Bearing and Distance of the arrow start, resolved from the pivot on each frame.</summary>
    public BearingDistance Start
    {
        get => new(_startBearing, _startDistance);
        // Setting Start replaces both fields at once and marks the node dirty only once.
        set { _startBearing = value.Bearing; _startDistance = value.Distance; MarkDirty(); }
    }

    /// <summary>Bearing and Distance of the arrow tip, resolved from the pivot on each frame.</summary>
    public BearingDistance End
    {
        get => new(_endBearing, _endDistance);
        set { _endBearing = value.Bearing; _endDistance = value.Distance; MarkDirty(); }
    }

    /// <summary>Width of the arrowhead.</summary>
    public double HeadWidth
    {
        get => _headWidth;
        set { _headWidth = value; MarkDirty(); }
    }

    /// <summary>Height of the arrowhead.</summary>
    public double HeadHeight
    {
        get => _headHeight;
        set { _headHeight = value; MarkDirty(); }
    }

    /// <summary>Stem thickness.</summary>
    public double StemThick
    {
        get => _stemThick;
        set { _stemThick = value; MarkDirty(); }
    }

    /// <summary>Paint applied to the native EnRelativeArrow renderable.</summary>
    public PaintDef Paint
    {
        get => _paint;
        set { _paint = value; MarkDirty(); }
    }

    /// <inheritdoc />
    protected override void Update()
    {
        // The polar start is packed bearing first, then distance; the Arrow renderable receives it
        // in that order.
        Root.SetStart(new EnBearingDistance(_startBearing, _startDistance));
        Root.SetEnd(new EnBearingDistance(_endBearing, _endDistance));
        // Narrowing to float loses precision beyond about seven significant digits, which is
        // harmless for on-screen sizes.
        Root.SetHeadWidth((float)_headWidth);
        Root.SetHeadHeight((float)_headHeight);
        Root.SetStemThick((float)_stemThick);
        // Paint goes on after all geometry setters, matching the other nodes.
        ChartUtils.ApplyPaint(Root, Paint);
    }
}

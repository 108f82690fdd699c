/*
 * Positions a pivot by bearing and distance through an EnRelativePivot object built on a parent's
 * Root. Its parent can be a PivotNode, another RelativePivotNode or a PivotAnnotationNode, so
 * these pivots can be chained.
 */
using Enchart2dSharp.Objects.Relative;

namespace EnChart2D.Scene.Nodes.Groups;

public sealed class RelativePivotNode : SceneNode<EnRelativePivot>
{
    public RelativePivotNode(PivotNode parent)
        : base(new EnRelativePivot(parent.Root, 0, 0), parent)
    {
    }

    public RelativePivotNode(RelativePivotNode parent)
        : base(new EnRelativePivot(parent.Root, 0, 0), parent)
    {
    }

    public RelativePivotNode(PivotAnnotationNode parent)
        : base(new EnRelativePivot(parent.Root, 0, 0), parent)
    {
    }

    [EnState]
    private double _bearing;

    [EnState]
    private double _distance;

    public BearingDistance BearingDistance
    {
        get => new(_bearing, _distance);
        set
        {
            _bearing = value.Bearing;
            _distance = value.Distance;
            MarkDirty();
        }
    }

    protected override void Update()
    {
        // SetCenter receives the bearing first and the distance second, not a longitude and
        // latitude.
        Root.SetCenter(_bearing, _distance);
    }
}

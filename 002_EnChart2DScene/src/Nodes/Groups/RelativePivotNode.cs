using Enchart2dSharp.Objects.Geometries;

namespace EnChart2D.Scene.Nodes.Groups;

/// <summary>
/// Pivot placed by bearing and distance from its parent's pivot, so moving the parent moves the
/// whole chain.
/// </summary>
public sealed class RelativePivotNode : SceneNode<Pivot>
{
    public RelativePivotNode(PivotNode parent)
        : base(new Pivot(parent.Root, 0, 0), parent)
    {
    }

    public RelativePivotNode(RelativePivotNode parent)
        : base(new Pivot(parent.Root, 0, 0), parent)
    {
    }

    public RelativePivotNode(PivotAnnotationNode parent)
        : base(new Pivot(parent.Root, 0, 0), parent)
    {
    }

    [EncField]
    private double _bearing;

    [EncField]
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

    /// <summary>
    /// SetCenter is given bearing then distance here, not longitude and latitude; swapping them
    /// misplaces the pivot.
    /// </summary>
    public override void Update()
    {
        Root.SetCenter(_bearing, _distance);
    }
}

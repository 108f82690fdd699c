using EnChart2D.Scene;
using EnChart2D.Scene.Nodes.Groups;
using Enchart2dSharp.Objects.Relative;

namespace EnChart2D.Example;

/// <summary>
/// A scene node of the program's own: a guard ring around a pivot (a ship, say). The analyzers
/// generate its Radius and Note properties from the [EnState] fields. A node needs an engine
/// layer, which this console example does not load, so it is compiled here, not run.
/// </summary>
public sealed partial class GuardRingNode : SceneNode<EnRelativeCircle>
{
    /// <summary>Radius of the ring in metres.</summary>
    [EnState] private double _radius = 500;

    /// <summary>A remark saved with the ring; nothing is drawn from it, so no redraw.</summary>
    [EnState(MarkDirty = false)] private string _note = "";

    public GuardRingNode(PivotNode parent)
        : base(new EnRelativeCircle(parent.Root, 0, 0, 0), parent) { }

    protected override void Update() => Root.SetRadius(Radius);
}

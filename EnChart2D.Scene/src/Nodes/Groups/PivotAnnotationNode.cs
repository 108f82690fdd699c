/*
 * Attaches a pixel offset to a pivot through an EnPivotAnnotation object. It can hang from either
 * a RelativePivotNode or any SceneNode of EnPivot, and it wraps that parent's Root. Translation is
 * stored as X and Y and applied in Update.
 */
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Objects.Annotations;
using Enchart2dSharp.Objects.Geographic;
using EnChart2D.Scene.Nodes.Geometries;

namespace EnChart2D.Scene.Nodes.Groups;

public sealed class PivotAnnotationNode : SceneNode<EnPivotAnnotation>
{
    public PivotAnnotationNode(RelativePivotNode parent)
        : base(new EnPivotAnnotation(parent.Root), parent)
    {
    }

    public PivotAnnotationNode(SceneNode<EnPivot> parent)
        : base(new EnPivotAnnotation(parent.Root), parent)
    {
    }

    [EnState]
    private double _translationX;

    [EnState]
    private double _translationY;

    public PixelPoint Translation
    {
        get => new(_translationX, _translationY);
        set
        {
            _translationX = value.X;
            _translationY = value.Y;
            MarkDirty();
        }
    }

    /// <summary>
    /// The stored X and Y are packed into a new EnXY on every call.
    /// </summary>
    protected override void Update()
    {
        Root.SetTranslation(new EnXY(_translationX, _translationY));
    }
}

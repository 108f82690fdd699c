using System.Diagnostics.CodeAnalysis;
using Enchart2dSharp.Objects.Annotations;
using EnChart2D.Scene.Nodes.Groups;
using EnChart2D.Scene.Utils;

namespace EnChart2D.Scene.Nodes.Geometries;

/// <summary>
/// Renderable symbol whose image key and paint are stored as
/// <see cref="EnStateAttribute"/> values and applied to the native <see cref="EnSymbolAnnotation"/>
/// renderable on each sync pass.
/// </summary>
public sealed class SymbolNode : SceneNode<EnSymbolAnnotation>
{
    /// <summary>Paint applied to the native SymbolAnnotation renderable.</summary>
    [EnState]
    private PaintDef _paint = new();

    /// <summary>Key of the symbol image to display.</summary>
    [EnState]
    private string _imageKey = "";

    /// <summary>
    /// Initialises a Symbol node beneath a pivot container.
    /// </summary>
    /// <param name="parent">Pivot group providing the coordinate origin and layer.</param>
    public SymbolNode(PivotNode parent)
        : base(new EnSymbolAnnotation(parent.Root, ""), parent) { }

    /// <summary>
    /// Initialises a Symbol node beneath a relative-pivot container.
    /// </summary>
    /// <param name="parent">Relative-pivot group providing the coordinate origin and layer.</param>
    public SymbolNode(RelativePivotNode parent)
        : base(new EnSymbolAnnotation(parent.Root, ""), parent) { }

    /// <summary>
    /// Initialises a Symbol node beneath a pivot annotation container.
    /// </summary>
    /// <param name="parent">Pivot annotation group providing the coordinate origin.</param>
    public SymbolNode(PivotAnnotationNode parent)
        : base(new EnSymbolAnnotation(parent.Root, ""), parent) { }

    /// <summary>Key of the symbol image to display.</summary>
    public string ImageKey
    {
        get => _imageKey;
        // Null is stored as given; the empty-string default only covers a node whose key was never
        // set.
        set { _imageKey = value; MarkDirty(); }
    }

    /// <summary>Paint applied to the native SymbolAnnotation renderable.</summary>
    public PaintDef Paint
    {
        get => _paint;
        set { _paint = value; MarkDirty(); }
    }

    /// <inheritdoc />
    protected override void Update()
    {
        // The key is sent unchanged on every pass; this node never checks whether a matching image
        // exists.
        Root.SetImage(_imageKey);
        // Paint is applied after the image has been chosen.
        ChartUtils.ApplyPaint(Root, Paint);
    }
}

using System.Diagnostics.CodeAnalysis;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Defines;
using Enchart2dSharp.Objects.Annotations;
using EnChart2D.Scene.Nodes.Groups;
using EnChart2D.Scene.Utils;

namespace EnChart2D.Scene.Nodes.Geometries;

/// <summary>
/// Text annotation whose position is anchored relative to a pivot node via pixel
/// offsets. The text translation is updated on each sync pass from stored X/Y values.
/// Default vertical alignment is <see cref="EnTextVerticalAlign.Center"/>.
/// </summary>
public sealed class RelativeTextNode : SceneNode<EnTextAnnotation>
{
    /// <summary>X translation added to the pivot position.</summary>
    [EnState]
    private double _x;

    /// <summary>Y translation added to the pivot position.</summary>
    [EnState]
    private double _y;

    /// <summary>Horizontal alignment of the text relative to the pivot coordinate.</summary>
    [EnState]
    private EnTextAlign _textAlign;

    /// <summary>Paint applied to the text annotation (sets text colour).</summary>
    [EnState]
    private PaintDef _paint = new();

    /// <summary>The text string to display.</summary>
    [EnState]
    private string _text = "";

    /// <summary>Font size of the text.</summary>
    [EnState]
    private double _fontSize = 11;

    /// <summary>Vertical alignment of the text relative to the pivot coordinate.</summary>
    [EnState]
    private EnTextVerticalAlign _verticalAlign = EnTextVerticalAlign.Center;

    /// <summary>
    /// Initialises a Relative Text node beneath a pivot container.
    /// </summary>
    /// <param name="parent">Pivot group providing the coordinate origin.</param>
    public RelativeTextNode(PivotNode parent)
        : base(new EnTextAnnotation(parent.Root, ""), parent) { }

    /// <summary>
    /// Initialises a Relative Text node beneath a relative-pivot container.
    /// </summary>
    /// <param name="parent">Relative-pivot group providing the coordinate origin.</param>
    public RelativeTextNode(RelativePivotNode parent)
        : base(new EnTextAnnotation(parent.Root, ""), parent) { }

    /// <summary>
    /// Initialises a Relative Text node beneath a pivot annotation container.
    /// </summary>
    /// <param name="parent">Pivot annotation group providing the coordinate origin.</param>
    public RelativeTextNode(PivotAnnotationNode parent)
        : base(new EnTextAnnotation(parent.Root, ""), parent) { }

    /// <summary>X and Y translation added to the pivot position.</summary>
    public PixelPoint Offset
    {
        // Offsets are stored as two doubles and rebuilt here; changing the returned value has no
        // effect on the node.
        get => new(_x, _y);
        set
        {
            // Both axes are written before the dirty mark, so one sync pass applies the whole
            // offset.
            _x = value.X;
            _y = value.Y;
            MarkDirty();
        }
    }

    /// <summary>The text string to display.</summary>
    public string Text
    {
        get => _text;
        // A null assignment is stored as is, replacing the empty-string default that the field
        // starts with.
        set { _text = value; MarkDirty(); }
    }

    /// <summary>Font size of the text.</summary>
    public double FontSize
    {
        get => _fontSize;
        set { _fontSize = value; MarkDirty(); }
    }

    /// <summary>Text alignment of the text relative to the pivot coordinate.</summary>
    public EnTextAlign TextAlign
    {
        get => _textAlign;
        set { _textAlign = value; MarkDirty(); }
    }

    /// <summary>Vertical alignment of the text relative to the pivot coordinate.</summary>
    public EnTextVerticalAlign VerticalAlign
    {
        get => _verticalAlign;
        set { _verticalAlign = value; MarkDirty(); }
    }

    /// <summary>Paint applied to the text annotation (sets text colour).</summary>
    public PaintDef Paint
    {
        get => _paint;
        set { _paint = value; MarkDirty(); }
    }

    /// <inheritdoc />
    protected override void Update()
    {
        // The offset is passed on as the annotation's translation.
        Root.SetTranslation(new EnXY(_x, _y));
        // Reads the Text property instead of the field; both give the same value here.
        Root.SetText(Text);
        // Font size is narrowed to float; the default of 11 applies until it is set.
        Root.SetFontSize((float)FontSize);
        Root.SetTextAlign(TextAlign);
        // Vertical alignment defaults to Center, while horizontal alignment defaults to the enum's
        // zero value.
        Root.SetTextVerticalAlign(VerticalAlign);
        // Paint sets the colour and is applied after the text and layout.
        ChartUtils.ApplyPaint(Root, Paint);
    }
}

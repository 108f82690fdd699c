using System.Diagnostics.CodeAnalysis;
using Enchart2dSharp.Defines;
using Enchart2dSharp.Objects.Geographic;
using EnChart2D.Scene.Nodes.Groups;
using EnChart2D.Scene.Utils;

namespace EnChart2D.Scene.Nodes.Geometries;

/// <summary>
/// Renderable text marker whose geographic coordinate, string content, and appearance
/// are stored as <see cref="EnStateAttribute"/> values and applied to the native
/// <see cref="EnTextMarker"/> renderable on each sync pass.
/// Default text alignment is <see cref="EnTextAlign.Center"/>.
/// Default vertical alignment is <see cref="EnTextVerticalAlign.Center"/>.
/// </summary>
public sealed class TextNode : SceneNode<EnTextMarker>
{
    /// <summary>Geographic longitude of the marker.</summary>
    [EnState]
    private double _lon;

    /// <summary>Geographic latitude of the marker.</summary>
    [EnState]
    private double _lat;

    /// <summary>Paint applied to the native TextMarker renderable.</summary>
    [EnState]
    private PaintDef _paint = new();

    /// <summary>The text string to display.</summary>
    [EnState]
    private string _text = "";

    /// <summary>Font size of the text.</summary>
    [EnState]
    private double _fontSize = 11;

    /// <summary>Horizontal alignment of the text relative to the marker position.</summary>
    [EnState]
    private EnTextAlign _textAlign = EnTextAlign.Center;

    /// <summary>Vertical alignment of the text relative to the marker position.</summary>
    [EnState]
    private EnTextVerticalAlign _verticalAlign = EnTextVerticalAlign.Center;

    /// <summary>
    /// Initialises a Text node with default coordinate (0, 0) and empty text.
    /// </summary>
    /// <param name="graph">The LayerGraph whose layer hosts the new TextMarker.</param>
    public TextNode(LayerGraph graph)
        : base(new EnTextMarker(graph.Layer, 0, 0, ""), graph) { }

    /// <summary>Geographic coordinate of the marker as a <see cref="LonLat"/>.</summary>
    public LonLat LonLat
    {
        get => new(_lon, _lat);
        set { _lon = value.Lon; _lat = value.Lat; MarkDirty(); }
    }

    /// <summary>The text string to display.</summary>
    public string Text
    {
        get => _text;
        set { _text = value; MarkDirty(); }
    }

    /// <summary>Font size of the text.</summary>
    public double FontSize
    {
        get => _fontSize;
        set { _fontSize = value; MarkDirty(); }
    }

    /// <summary>Text alignment of the text relative to the marker position.</summary>
    public EnTextAlign TextAlign
    {
        get => _textAlign;
        set { _textAlign = value; MarkDirty(); }
    }

    /// <summary>Vertical alignment of the text relative to the marker position.</summary>
    public EnTextVerticalAlign VerticalAlign
    {
        get => _verticalAlign;
        set { _verticalAlign = value; MarkDirty(); }
    }

    /// <summary>Paint applied to the native TextMarker renderable.</summary>
    public PaintDef Paint
    {
        get => _paint;
        set { _paint = value; MarkDirty(); }
    }

    /// <inheritdoc />
    protected override void Update()
    {
        // The position is geographic, unlike RelativeTextNode, which is placed by an offset from
        // its pivot.
        Root.SetCoordinate(_lon, _lat);
        // Reads the property instead of the field; both give the same value here.
        Root.SetText(Text);
        // Font size is narrowed to float; the default is 11.
        Root.SetFontSize((float)FontSize);
        // Defaults to Center here, while RelativeTextNode keeps the enum's zero value.
        Root.SetTextAlign(TextAlign);
        Root.SetTextVerticalAlign(VerticalAlign);
        // Paint is applied last, after the text and layout.
        ChartUtils.ApplyPaint(Root, Paint);
    }
}

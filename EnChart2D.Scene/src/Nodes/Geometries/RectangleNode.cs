/*
 * Stores a rectangle's center, size and paint in separate fields. Each setter overwrites one value
 * and calls MarkDirty, and Update pushes all of them to the drawing object together.
 */
using Enchart2dSharp.Objects.Geographic;
using EnChart2D.Scene.Utils;

namespace EnChart2D.Scene.Nodes.Geometries;

/// <summary>
/// Axis-aligned box given by its center, width and height, with no rotation.
/// </summary>
public sealed class RectangleNode : SceneNode<EnRectangle>
{
    /// <summary>
    /// The rectangle is created with zero width and height at 0,0, so it has no area until set
    /// values are pushed by Update.
    /// </summary>
    public RectangleNode(LayerGraph graph)
        : base(new EnRectangle(graph.Layer, 0, 0, 0, 0), graph)
    {
    }

    [EnState]
    private double _lon;

    [EnState]
    private double _lat;

    [EnState]
    private double _width;

    [EnState]
    private double _height;

    [EnState]
    private PaintDef _paint = new();

    public LonLat Center
    {
        get => new(_lon, _lat);
        set
        {
            _lon = value.Lon;
            _lat = value.Lat;
            MarkDirty();
        }
    }
    public double Width
    {
        get => _width;
        set
        {
            // Width and height are not checked, so zero or negative sizes are passed on as given.
            _width = value;
            MarkDirty();
        }
    }
    public double Height
    {
        get => _height;
        set
        {
            _height = value;
            MarkDirty();
        }
    }
    public PaintDef Paint
    {
        get => _paint;
        set
        {
            _paint = value;
            MarkDirty();
        }
    }

    /// <summary>
    /// Center is pushed before the size, and paint goes last.
    /// </summary>
    protected override void Update()
    {
        Root.SetCenter(_lon, _lat);
        Root.SetWidth(_width);
        Root.SetHeight(_height);
        ChartUtils.ApplyPaint(Root, _paint);
    }
}

using Enchart2dSharp.Objects.Geometries;
using Enchart2dSharp.Objects.Layers;
using EnChart2D.Scene.Utils;

namespace EnChart2D.Scene.Nodes.Geometries;

/// <summary>
/// Axis-aligned box given by its center, width and height, with no rotation.
/// </summary>
public sealed class RectangleNode : SceneNode<Rectangle>
{
    public RectangleNode(LayerGraph graph)
        : base(new Rectangle(graph.Layer, 0, 0, 0, 0), graph)
    {
    }

    [EncField]
    private double _lon;

    [EncField]
    private double _lat;

    [EncField]
    private double _width;

    [EncField]
    private double _height;

    [EncField]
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
    public override void Update()
    {
        Root.SetCenter(_lon, _lat);
        Root.SetWidth(_width);
        Root.SetHeight(_height);
        ChartUtils.ApplyPaint(Root, _paint);
    }
}

using Enchart2dSharp.Objects.Geometries;
using Enchart2dSharp.Objects.Layers;
using EnChart2D.Scene.Utils;

namespace EnChart2D.Scene.Nodes.Geometries;

/// <summary>
/// Ellipse with width, height and rotation about its center; the 64 in the constructor is fixed and
/// not exposed as a property.
/// </summary>
public sealed class EllipseNode : SceneNode<Ellipse>
{
    public EllipseNode(LayerGraph graph)
        : base(new Ellipse(graph.Layer, 0, 0, 0, 0, 0, 64), graph)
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
    private double _rotation;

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
    public double Rotation
    {
        get => _rotation;
        set
        {
            // Passed on as given; it is not wrapped or limited to any range.
            _rotation = value;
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
    /// Every stored value is pushed on each update, with paint last.
    /// </summary>
    public override void Update()
    {
        Root.SetCenter(_lon, _lat);
        Root.SetWidth(_width);
        Root.SetHeight(_height);
        Root.SetRotation(_rotation);
        ChartUtils.ApplyPaint(Root, _paint);
    }
}

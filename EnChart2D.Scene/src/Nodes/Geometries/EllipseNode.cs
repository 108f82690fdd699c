/*
 * Keeps an ellipse's centre, width, height, rotation and paint for an EnEllipse object. The
 * setters only write fields and call MarkDirty. Update copies the values to Root as doubles,
 * without any conversion.
 */
using Enchart2dSharp.Objects.Geographic;
using EnChart2D.Scene.Utils;

namespace EnChart2D.Scene.Nodes.Geometries;

public sealed class EllipseNode : SceneNode<EnEllipse>
{
    /// <summary>
    /// Every numeric argument except the last is zero. The trailing 64 is set only here and is
    /// never touched again.
    /// </summary>
    public EllipseNode(LayerGraph graph)
        : base(new EnEllipse(graph.Layer, 0, 0, 0, 0, 0, 64), graph)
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
    private double _rotation;

    [EnState]
    private PaintDef _paint = new();

    /// <summary>
    /// Both coordinates are written before MarkDirty, so the centre changes as one unit.
    /// </summary>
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
    /// Width, height and rotation go to Root unchanged. Paint is applied last, after the shape
    /// values.
    /// </summary>
    protected override void Update()
    {
        Root.SetCenter(_lon, _lat);
        Root.SetWidth(_width);
        Root.SetHeight(_height);
        Root.SetRotation(_rotation);
        ChartUtils.ApplyPaint(Root, _paint);
    }
}

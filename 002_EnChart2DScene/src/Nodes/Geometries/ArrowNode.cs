using Enchart2dSharp.Objects.Geometries;
using Enchart2dSharp.Objects.Layers;
using EnChart2D.Scene.Utils;
using System.Windows;
using Point = System.Windows.Point;

namespace EnChart2D.Scene.Nodes.Geometries;

/// <summary>
/// Arrow from a start to an end coordinate, with head and stem sizes narrowed to float when drawn.
/// </summary>
public sealed class ArrowNode : SceneNode<Arrow>
{
    public ArrowNode(LayerGraph graph)
        : base(new Arrow(graph.Layer, new Point(0, 0), new Point(0, 0)), graph)
    {
    }

    [EncField]
    private double _startLon;

    [EncField]
    private double _startLat;

    [EncField]
    private double _endLon;

    [EncField]
    private double _endLat;

    [EncField]
    private double _headWidth;

    [EncField]
    private double _headHeight;

    [EncField]
    private double _stemThick;

    [EncField]
    private PaintDef _paint = new();

    public LonLat Start
    {
        get => new(_startLon, _startLat);
        set
        {
            _startLon = value.Lon;
            _startLat = value.Lat;
            MarkDirty();
        }
    }
    public LonLat End
    {
        get => new(_endLon, _endLat);
        set
        {
            _endLon = value.Lon;
            _endLat = value.Lat;
            MarkDirty();
        }
    }
    public double HeadWidth
    {
        get => _headWidth;
        set
        {
            _headWidth = value;
            MarkDirty();
        }
    }
    public double HeadHeight
    {
        get => _headHeight;
        set
        {
            _headHeight = value;
            MarkDirty();
        }
    }
    public double StemThick
    {
        get => _stemThick;
        set
        {
            _stemThick = value;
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

    public override void Update()
    {
        // The WPF Point carries longitude as X and latitude as Y; swapping them mirrors the arrow
        // across the diagonal.
        Root.SetStart(new Point(_startLon, _startLat));
        Root.SetEnd(new Point(_endLon, _endLat));
        // Head and stem sizes are narrowed to float here, while coordinates keep double precision.
        Root.SetHeadWidth((float)_headWidth);
        Root.SetHeadHeight((float)_headHeight);
        Root.SetStemThick((float)_stemThick);
        ChartUtils.ApplyPaint(Root, _paint);
    }
}

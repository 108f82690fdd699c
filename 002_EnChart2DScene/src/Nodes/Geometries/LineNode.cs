using System.Windows;
using Enchart2dSharp.Objects.Geometries;
using Enchart2dSharp.Objects.Layers;
using EnChart2D.Scene.Utils;
using Point = System.Windows.Point;

namespace EnChart2D.Scene.Nodes.Geometries;

/// <summary>
/// Straight segment between two coordinates, each passed as a WPF Point with longitude as X and
/// latitude as Y.
/// </summary>
public sealed class LineNode : SceneNode<Line>
{
    public LineNode(LayerGraph graph)
        : base(new Line(graph.Layer, new Point(0, 0), new Point(0, 0)), graph)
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
    private PaintDef _paint = new();

    public LonLat Start
    {
        get => new(_startLon, _startLat);
        set
        {
            _startLon = value.Lon;
            _startLat = value.Lat;
            // Start and End each mark the node dirty, so setting both costs one Update, not two,
            // if updates are batched.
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
    /// Both ends are pushed on every update, even if only one of them changed.
    /// </summary>
    public override void Update()
    {
        Root.SetStart(new Point(_startLon, _startLat));
        Root.SetEnd(new Point(_endLon, _endLat));
        ChartUtils.ApplyPaint(Root, _paint);
    }
}

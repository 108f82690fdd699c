/*
 * Builds an arrow from a start point to an end point, with head width, head height and stem
 * thickness, on an EnArrow object. The setters store values in private fields and call MarkDirty.
 * Root is only changed in Update, which rebuilds both endpoints and then copies the sizes and
 * paint.
 */
using Enchart2dSharp.Objects.Geographic;
using EnChart2D.Scene.Utils;
using Enchart2dSharp.Core.Structs;

namespace EnChart2D.Scene.Nodes.Geometries;

public sealed class ArrowNode : SceneNode<EnArrow>
{
    /// <summary>
    /// Both endpoints of the new EnArrow start at (0, 0), which matches the zeroed coordinate
    /// fields.
    /// </summary>
    public ArrowNode(LayerGraph graph)
        : base(new EnArrow(graph.Layer, new EnLonLat(0, 0), new EnLonLat(0, 0)), graph)
    {
    }

    [EnState]
    private double _startLon;

    [EnState]
    private double _startLat;

    [EnState]
    private double _endLon;

    [EnState]
    private double _endLat;

    [EnState]
    private double _headWidth;

    [EnState]
    private double _headHeight;

    [EnState]
    private double _stemThick;

    [EnState]
    private PaintDef _paint = new();

    /// <summary>
    /// The setter splits the point into two fields and writes both before calling MarkDirty, so
    /// Update never sees half of a new point.
    /// </summary>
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

    protected override void Update()
    {
        // Longitude goes first in each EnLonLat; swapping them mirrors the arrow across the
        // diagonal.
        Root.SetStart(new EnLonLat(_startLon, _startLat));
        Root.SetEnd(new EnLonLat(_endLon, _endLat));
        // The three arrow sizes are stored as double but passed to Root as float, so they lose
        // precision here. For example, a width of 0.1 reaches Root as the nearest float, about
        // 0.100000001.
        Root.SetHeadWidth((float)_headWidth);
        Root.SetHeadHeight((float)_headHeight);
        Root.SetStemThick((float)_stemThick);
        ChartUtils.ApplyPaint(Root, _paint);
    }
}

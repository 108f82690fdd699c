/*
 * Stores a segment's two endpoints and its paint on behalf of an EnLine object. The setters split
 * each LonLat into separate longitude and latitude fields and then call MarkDirty. Update rebuilds
 * both EnLonLat values from those fields and hands them to Root along with the paint.
 */
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Objects.Geographic;
using EnChart2D.Scene.Utils;

namespace EnChart2D.Scene.Nodes.Geometries;

/// <summary>
/// Straight segment between two coordinates, each passed as an EnLonLat, longitude first.
/// </summary>
public sealed class LineNode : SceneNode<EnLine>
{
    /// <summary>
    /// Both endpoints of the new EnLine are (0, 0), which matches the zeroed fields.
    /// </summary>
    public LineNode(LayerGraph graph)
        : base(new EnLine(graph.Layer, new EnLonLat(0, 0), new EnLonLat(0, 0)), graph)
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
    /// A fresh EnLonLat is built for each endpoint on every call.
    /// </summary>
    protected override void Update()
    {
        Root.SetStart(new EnLonLat(_startLon, _startLat));
        Root.SetEnd(new EnLonLat(_endLon, _endLat));
        ChartUtils.ApplyPaint(Root, _paint);
    }
}
